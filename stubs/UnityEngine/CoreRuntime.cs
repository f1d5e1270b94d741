// Stands in for Unity's runtime services: Time, Screen, Application, PlayerPrefs, Debug, Input, script attributes, TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        /// <summary>
        /// Always 160 in this stub, unlike Unity, which reports the device's actual DPI.
        /// </summary>
        public static float dpi { get { return 160f; } }
        public static bool fullScreen { get; set; }

        /// <summary>
        /// Always 1280x720 at 60 Hz, even after SetResolution, unlike Unity, which reports the
        /// display's current mode.
        /// </summary>
        public static Resolution currentResolution
        {
            get { return new Resolution { width = 1280, height = 720, refreshRate = 60 }; }
        }

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            width = 1280;
            height = 720;
            fullScreen = false;
        }
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        internal static string level = "";
        internal static int levelIndex = -1;
        private static string root;
        internal static LogCallback logCallback;

        /// <summary>
        /// Always true in this stub, unlike Unity, where it is false while the editor is not in
        /// play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string loadedLevelName { get { return level; } }
        public static int loadedLevel { get { return levelIndex; } }
        /// <summary>
        /// Fixed to a local-network connection in this stub, unlike Unity, which reports the
        /// device's real connection state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string dataPath { get { return Folder("data"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }

        /// <summary>
        /// All three data paths are subfolders of one unity-standin folder under the system temp
        /// path, created on first access, unlike Unity's platform-specific locations.
        /// </summary>
        private static string Folder(string name)
        {
            root = root ?? Path.Combine(Path.GetTempPath(), "unity-standin");
            string p = Path.Combine(root, name);
            Directory.CreateDirectory(p);
            return p;
        }

        public static void Quit() { Engine.QuitRequested = true; }
        public static void CancelQuit() { Engine.QuitRequested = false; }
        /// <summary>
        /// Only prints the URL to the console, unlike Unity, which opens it in the system browser
        /// or handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoad(Engine.SceneName(index)); }

        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
    }

    // Kept in a JSON file: the setting UNITY_PLAYERPREFS, else playerprefs.json in the temp folder; written on every change.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string file;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                    if (string.IsNullOrEmpty(file))
                    {
                        file = Path.Combine(Path.GetTempPath(), "unity-standin", "playerprefs.json");
                    }
                    values = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) ?? new Dictionary<string, string>()
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        internal static void Unload() { values = null; }

        private static string Get(string key, char kind)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == kind ? v.Substring(2) : null;
        }

        private static void Set(string key, char kind, string value)
        {
            Values[key] = kind + ":" + value;
            Save();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            Dictionary<string, string> v = Values;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, JsonSerializer.Serialize(v));
        }
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        private static void Write(LogType type, string message, string stack)
        {
            if (type == LogType.Log)
            {
                Console.WriteLine(message);
            }
            else
            {
                Console.Error.WriteLine("[" + type + "] " + message + (stack != null ? "\n" + stack : ""));
            }
            Application.logCallback?.Invoke(message, stack ?? "", type);
        }

        public static void Log(object message) { Write(LogType.Log, message?.ToString() ?? "Null", null); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message?.ToString() ?? "Null", null); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Write(LogType.Error, message?.ToString() ?? "Null", null); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
        /// <summary>
        /// The DrawLine overloads have empty bodies, unlike Unity, which draws the line in the
        /// Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    // Keys come from Engine.PressKey (down for one Step, released in the next).
    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
        public static int touchCount { get { return Engine.TouchCount; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is ignored in this stub, unlike Unity, which uses it to place the
        /// component in the editor's Add Component menu.
        /// </summary>
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
            m_Type2 = requiredComponent3;
        }
    }

    public class TextAsset : Object
    {
        internal byte[] data = new byte[0];

        public string text
        {
            get
            {
                string s = Encoding.UTF8.GetString(data);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public byte[] bytes { get { return data; } }

        public override string ToString() { return text; }
    }
}
