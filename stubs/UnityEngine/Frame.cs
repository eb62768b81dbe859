// Stand-in for the Unity engine (not Unity's code): time, coroutines and the host's frame step.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private float wait;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Runs the routine up to its first yield, as Unity does, and keeps it if it goes on.
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            if (coroutine.Advance()) running.Add(coroutine);
            return coroutine;
        }

        // Resumes each routine whose wait has passed in scaled time; those of destroyed objects stop.
        internal static void Resume(float deltaTime)
        {
            foreach (Coroutine coroutine in running.ToList())
            {
                if (coroutine.owner.gameObject.destroyed)
                {
                    running.Remove(coroutine);
                    continue;
                }
                coroutine.wait -= deltaTime;
                if (coroutine.wait > 1e-4f) continue;
                if (!coroutine.Advance()) running.Remove(coroutine);
            }
        }

        private bool Advance()
        {
            if (!routine.MoveNext()) return false;
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            return true;
        }
    }

    /// <summary>Host side: one frame of the player loop.</summary>
    public static class Frame
    {
        /// <summary>Completes a pending scene load, then calls Start once before a behaviour's first
        /// update, FixedUpdate and Update on enabled behaviours of active objects, with
        /// Time.deltaTime = step x Time.timeScale, and resumes the coroutines whose wait has passed.</summary>
        public static void Step(float step)
        {
            SceneManagement.SceneManager.Complete();
            Time.deltaTime = step * Time.timeScale;
            List<MonoBehaviour> behaviours = GameObject.all.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("FixedUpdate");
            foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("Update");
            Coroutine.Resume(Time.deltaTime);
        }
    }
}
