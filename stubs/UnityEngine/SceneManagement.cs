// Stand-in for the Unity engine's scene manager (not Unity's code). A load completes at the next
// frame step: the objects of the scene left are destroyed but those kept by DontDestroyOnLoad, and
// the host builds the named scene.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static string pending;
        private static Scene active;

        /// <summary>Host side: builds the named scene's objects and gives back the scene's own
        /// name, or null when there is no such scene.</summary>
        public static Func<string, string> buildScene;

        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => active;

        internal static void Complete()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            foreach (GameObject go in GameObject.all.Where(go => !go.kept).ToList()) go.Remove();
            active.name = buildScene?.Invoke(sceneName);
            if (active.name != null) Debug.Log("scene " + active.name + " loaded");
        }
    }
}
