// Stand-in for the Unity engine (UnityEngine): time, the console, PlayerPrefs in memory, Application,
// and EngineHost, the host's part: it runs frames of the one scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_time;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)s_time; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message); }
        public static void LogError(object message) { Write("ERROR: " + message); }

        static void Write(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            EngineHost.log.Add(line);
            if (EngineHost.echo) Console.WriteLine(line);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return s_values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { s_values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return s_values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { s_values[key] = value; }
        public static bool HasKey(string key) { return s_values.ContainsKey(key); }
        public static void DeleteAll() { s_values.Clear(); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>Set by the host; LinuxPlayer unless it says otherwise.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName = "";

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    /// <summary>The host's part, which the engine plays in Unity: runs frames of the scene.</summary>
    public static class EngineHost
    {
        /// <summary>Every Debug line since the last Reset.</summary>
        public static readonly List<string> log = new List<string>();
        /// <summary>Whether Debug lines are also printed to the console.</summary>
        public static bool echo = true;

        /// <summary>One frame, in Unity's order: Start (for scripts new to the scene), physics events,
        /// Update, coroutines, LateUpdate, OnGUI, then the pending destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            Scene.frame++;
            Time.deltaTime = deltaTime;
            Time.s_time += deltaTime;
            foreach (Component c in Scene.Live())
                if (c is MonoBehaviour && !c.m_started) { c.m_started = true; Scene.Call(c, "Start"); }
            Physics.Step();
            foreach (Component c in Scene.Live())
                if (c is MonoBehaviour && c.m_started) Scene.Call(c, "Update");
            foreach (Coroutine co in Scene.coroutines.ToArray())
                if (!co.done && Scene.coroutines.Contains(co) && co.Ready) co.Step();
            foreach (Component c in Scene.Live())
                if (c is MonoBehaviour && c.m_started) Scene.Call(c, "LateUpdate");
            foreach (Component c in Scene.Live())
                if (c is MonoBehaviour && c.m_started) Scene.Call(c, "OnGUI");
            Scene.ProcessDestroys();
        }

        /// <summary>Runs frames of deltaTime (60 a second by default) for the given game time.</summary>
        public static void RunSeconds(float seconds, float deltaTime = 1f / 60f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) RunFrame(deltaTime);
        }

        /// <summary>Empties the scene (its objects count as destroyed), time, PlayerPrefs and the log.</summary>
        public static void Reset()
        {
            Scene.Clear();
            Physics.Clear();
            PlayerPrefs.DeleteAll();
            Time.s_time = 0; Time.deltaTime = 0;
            Random.s_random = new System.Random(0);
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevelName = "";
            AudioListener.volume = 1f;
            GUI.lastLabel = null;
            log.Clear();
        }
    }
}
