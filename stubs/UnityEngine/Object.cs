// Stand-in for the Unity engine (not Unity's code): objects, components and behaviours of one
// running scene, found by name and by tag, with the lifecycle calls the scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.Remove();
                Debug.Log(go.name + " destroyed");
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.kept = true;
        }
    }

    public class GameObject : Object
    {
        // Every live object of the running scene, in the order it was made.
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;
        private bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf => active;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        internal bool activeInHierarchy =>
            active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Debug.Log(name + (value ? " shown" : " hidden"));
        }

        public T GetComponent<T>()
        {
            if (transform is T t) return t;
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) =>
            all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) =>
            all.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        /// <summary>Host side: adds a component; a behaviour's Awake runs at once, and a UI
        /// graphic turns the object's transform into a RectTransform, as in Unity.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(UI.Graphic).IsAssignableFrom(typeof(T)) && !(transform is RectTransform))
            {
                RectTransform rect = new RectTransform { gameObject = this, position = transform.position };
                rect.SetParent(transform.parent);
                transform.SetParent(null);
                transform = rect;
            }
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) behaviour.Call("Awake");
            return component;
        }

        /// <summary>Host side: calls the named method on every behaviour of this object that has
        /// one, with the value as its argument when it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }

        internal void Remove()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Transform child in transform.children.ToList()) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return Coroutine.Start(this, (System.Collections.IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        public static void print(object message) => Debug.Log(message);

        // Calls a method of this script by name, if it has one, as the engine does for its messages.
        internal void Call(string methodName, object value = null)
        {
            foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.Name != methodName) continue;
                int count = method.GetParameters().Length;
                if (count > 1) continue;
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new[] { value }, null);
                return;
            }
        }
    }
}
