// Stand-in for the Unity engine (not the real library): Time, Debug, PlayerPrefs, Application, Screen and Input of a headless player.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            now += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            now = 0;
            deltaTime = 0;
            frameCount = 0;
        }
    }

    public sealed class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();
        static void Write(string prefix, object message) { if (unityLogger.logEnabled) Console.WriteLine(prefix + message); }
        public static void Log(object message) => Write("", message);
        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));
    }

    // Kept in memory; read from PlayerPrefs.json under Player.DataPath at first use and written by Save().
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string FilePath => Path.Combine(Player.DataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JObject.Parse(File.ReadAllText(FilePath)).Properties())
                        data[p.Name] = p.Value.Type == JTokenType.Integer ? p.Value.ToObject<int>()
                            : p.Value.Type == JTokenType.Float ? p.Value.ToObject<float>() : (object)(string)p.Value;
                return data;
            }
        }

        internal static void Drop() => data = null;

        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => Data[key] = value;
        public static void SetInt(string key, int value) => Data[key] = value;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) => Data.Remove(key);
        public static void DeleteAll() => Data.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Player.DataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath => Player.DataPath;
        /// <summary>
        /// Always English here, whereas Unity's systemLanguage reports the language of the device's
        /// operating system.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        /// <summary>
        /// Fixed at local-network reach here, while Unity reports the device's actual connection
        /// state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void Quit() => Player.QuitRequested = true;
        /// <summary>
        /// Only prints the URL here, whereas Unity opens it with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at a 1080 by 1920 portrait size here, whereas Unity's Screen.width and
        /// Screen.height give the real window or display resolution.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Keys and touches come only from Player.PressKey and Player.SetTouches, for one frame.
    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static Touch[] pendingTouches;
        static HashSet<KeyCode> up = new HashSet<KeyCode>(), lastDown = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];

        internal static void BeginFrame()
        {
            up = lastDown;
            lastDown = pressed;
            pressed = new HashSet<KeyCode>();
            current = pendingTouches ?? new Touch[0];
            pendingTouches = null;
        }

        internal static void Reset()
        {
            pressed = new HashSet<KeyCode>();
            lastDown = new HashSet<KeyCode>();
            pendingTouches = null;
            EndFrame();
        }

        internal static void EndFrame()
        {
            up = new HashSet<KeyCode>();
            current = new Touch[0];
        }

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];
    }
}
