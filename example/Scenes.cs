// The host's part, which Unity plays in the real game: builds each scene's objects with the
// scripts on them (the scenes' own files are not part of this project) and feeds the player's
// touches, triggers, collisions, button presses and frames. The example and the tests both use it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public const float Step = 0.02f;

    static readonly string[] Names = new[] { "Home", "Level_Select_Menu" }
        .Concat(from stage in Enumerable.Range(1, 3) from level in Enumerable.Range(1, 20) select "Level_" + stage + "." + level)
        .ToArray();

    // The level scripts' fields that get an object of their own, named after the field.
    static readonly Type[] Filled = { typeof(GameObject), typeof(Text), typeof(Animator), typeof(AudioSource) };

    static GameObject adManager;

    /// <summary>The objects built for the scene now open.</summary>
    public static readonly List<GameObject> Objects = new List<GameObject>();

    /// <summary>Starts the game afresh: the ad manager, kept across scenes, then the scene named,
    /// and one frame so its Start runs.</summary>
    public static void Start(string scene)
    {
        if (adManager != null) UnityEngine.Object.Destroy(adManager);
        Time.timeScale = 1f;
        adManager = new GameObject("Ad_Manager") { tag = "Ad_Manager" };
        adManager.AddComponent<Ad_aip_manager>();
        SceneManager.buildScene = Build;
        SceneManager.LoadScene(scene);
        Frame.Step(Step);
    }

    /// <summary>Plays one event (see README) and, but for a wait, one frame after it.</summary>
    public static void Play(string evt)
    {
        string[] parts = evt.Split(':', 2);
        string arg = parts.Length > 1 ? parts[1] : "";
        GameObject ball = GameObject.Find("Ball");
        GameObject target = parts[0] == "trigger" || parts[0] == "collide" ? GameObject.FindGameObjectWithTag(arg) : null;
        GameObject control = GameObject.FindGameObjectWithTag("R_joy_tag");
        bool physics = Time.timeScale != 0;
        switch (parts[0])
        {
            case "wait":
                long frames = (long)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Step);
                for (long i = 0; i < frames; i++) Frame.Step(Step);
                return;
            case "trigger":
                Collider collider = target?.GetComponent<Collider>();
                if (collider != null && collider.enabled && physics) ball?.SendMessage("OnTriggerEnter", collider);
                break;
            case "collide":
                if (target != null && physics) ball?.SendMessage("OnCollisionEnter", new Collision(target));
                break;
            case "down":
                control?.GetComponent<IPointerDownHandler>().OnPointerDown(Touch(arg));
                break;
            case "drag":
                control?.GetComponent<IDragHandler>().OnDrag(Touch(arg));
                break;
            case "up":
                control?.GetComponent<IPointerUpHandler>().OnPointerUp(Touch("0,0"));
                break;
            default:
                Press(evt);
                break;
        }
        Frame.Step(Step);
    }

    /// <summary>An object of the open scene by name, shown or hidden.</summary>
    public static GameObject Named(string name) => Objects.FirstOrDefault(go => go.name == name);

    static PointerEventData Touch(string point)
    {
        float[] xy = point.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        return new PointerEventData { position = new Vector2(xy[0], xy[1]) };
    }

    // A button press: the public method of that name on a script of the scene. A PlayLevel method
    // is pressed through its level button (PlayLevel2_21 through Button21), which may be locked.
    static void Press(string methodName)
    {
        Button button = methodName.StartsWith("PlayLevel") ? Named("Button" + methodName.Split('_').Last())?.GetComponent<Button>() : null;
        if (button != null && !button.interactable)
        {
            Console.WriteLine(button.name + " is locked: " + methodName + " does nothing");
            return;
        }
        foreach (MonoBehaviour script in Objects.SelectMany(go => go.GetComponents<MonoBehaviour>()))
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method == null) continue;
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
            return;
        }
        Console.WriteLine("no script of " + SceneManager.GetActiveScene().name + " has a button " + methodName);
    }

    static string Build(string requested)
    {
        Objects.Clear();
        string scene = Names.FirstOrDefault(n => string.Equals(n, requested, StringComparison.OrdinalIgnoreCase));
        if (scene == null)
        {
            Console.WriteLine("unknown scene " + requested);
            return null;
        }
        if (scene == "Home")
        {
            GameObject reff = Make("REFF");
            reff.AddComponent<Level_Select_menu>().levelButoons = new Button[0];
            reff.AddComponent<ResetPlayerPrefs>();
            Make("Title").AddComponent<Turn2>();
        }
        else if (scene == "Level_Select_Menu")
        {
            Make("REFF").AddComponent<Level_Select_menu>().levelButoons =
                Enumerable.Range(1, 60).Select(i => Make("Button" + i).AddComponent<Button>()).ToArray();
        }
        else
        {
            BuildLevel(scene);
        }
        return scene;
    }

    static void BuildLevel(string scene)
    {
        Type type = typeof(Level_Select_menu).Assembly.GetType("Bal_level" + scene.Substring(6).Replace('.', '_'));
        GameObject ball = Make("Ball");
        Component script = Add(ball, type);
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => Filled.Contains(f.FieldType)))
        {
            GameObject go = Make(field.Name);
            field.SetValue(script, field.FieldType == typeof(GameObject) ? go : Add(go, field.FieldType));
        }
        Trigger(Named("Down_collider"), "Down_collider_tag");
        for (int i = 1; i <= 20; i++) Trigger(Make("Star" + i), "Star");
        Make("Decoration").AddComponent<Turn>();
        Trigger(Make("Sound_Collider"), "Sound_Collider");
        Trigger(Make("R_Stop"), "R_Stop_tag");
        Trigger(Make("L_Stop"), "L_Stop_tag");
        GameObject mile = Make("Mile");

        GameObject right = Make("R_joystick");
        right.tag = "R_joy_tag";
        RectTransform pad = right.AddComponent<Image>().rectTransform;
        pad.position = new Vector3(100, 100);
        pad.sizeDelta = new Vector2(200, 200);
        GameObject knob = Make("Knob");
        knob.AddComponent<Image>().rectTransform.sizeDelta = new Vector2(80, 80);
        knob.transform.SetParent(right.transform);
        R_joystick rightControl = right.AddComponent<R_joystick>();
        rightControl.Mile = mile;
        rightControl.R_UpBtn_Cerceve = Make("R_UpBtn_Cerceve");
        rightControl.R_downBtn_Cerceve = Make("R_downBtn_Cerceve");

        GameObject left = Make("L_joystick");
        left.tag = "L_joy_tag";
        Joystick leftControl = left.AddComponent<Joystick>();
        leftControl.Mile = mile;
        leftControl.L_UpBtn_Cerceve = Make("L_UpBtn_Cerceve");
        leftControl.L_downBtn_Cerceve = Make("L_downBtn_Cerceve");

        Make("REFF").AddComponent<Level_Select_menu>().levelButoons = new Button[0];
    }

    static GameObject Make(string name)
    {
        GameObject go = new GameObject(name);
        Objects.Add(go);
        return go;
    }

    // AddComponent for a type known only at run time.
    static Component Add(GameObject go, Type type) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);

    static void Trigger(GameObject go, string tag)
    {
        go.tag = tag;
        go.AddComponent<Collider>();
    }
}
