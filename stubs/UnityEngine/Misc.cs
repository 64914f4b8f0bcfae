// Stand-in for Unity's log, preferences, screen, input and application (UnityEngine): preferences are
// kept in memory; screen and input are what the host's device and player set.
using System.Collections.Generic;

namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { System.Console.WriteLine("Error: " + message); }
    }

    public static class PlayerPrefs {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>The host's device.</summary>
    public static class Screen {
        public static int width = 1920, height = 1080;
        public static float dpi = 400;
    }

    public enum KeyCode { Escape }

    /// <summary>What the host's player presses this frame (cleared after it) and where the axes stand.</summary>
    public static class Input {
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axesRaw = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static float GetAxisRaw(string axisName) => axesRaw.TryGetValue(axisName, out var v) ? v : 0;
    }

    public enum SystemLanguage { English, Spanish }

    public static class Application {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
    }
}
