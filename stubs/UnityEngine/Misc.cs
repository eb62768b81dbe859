// Stand-in for the Unity engine (not Unity's code): saved preferences, the log, URLs and the
// attributes the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Integer preferences kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) =>
            values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Debug.Log("PlayerPrefs " + key + " = " + value);
        }

        /// <summary>Host side: forgets every key, as a fresh install has none.</summary>
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("open URL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
            this.header = header;
        }

        public readonly string header;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
