// Stand-in for the Unity engine (not Unity's code): colliders, animators, sounds and the camera.
// What a player would see or hear is written to the console.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => Debug.Log(name + " plays " + stateName);

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Debug.Log(this.name + ": " + name + " = " + value);
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound " + name);
        }
    }

    public class Camera : Behaviour
    {
    }
}
