// Stand-in for the Unity engine's services: Debug, Profiler, Time, PlayerPrefs (kept in one file
// under Application.persistentDataPath), Application, Screen, Resources and Input (set by Host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write("Log", message); }
        public static void LogError(object message) { Write("Error", message); }
        static void Write(string level, object message)
        {
            string line = level + ": " + message;
            // Lines go to Host.Log, which keeps only the first 10000, and reach the console only
            // when Host.LogToConsole is set; Unity writes every line to its own log.
            if (Host.Log.Count < 10000) Host.Log.Add(line);
            if (Host.LogToConsole) Console.WriteLine(line);
        }
    }

    public static class Profiler
    {
        public static uint GetMonoUsedSize() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetMonoHeapSize() { return (uint)GC.GetGCMemoryInfo().HeapSizeBytes; }
        /// <summary>
        /// Both this and GetTotalReservedMemory report the process working set, so the two are
        /// equal here, unlike Unity, where they are separate counts.
        /// </summary>
        public static uint GetTotalAllocatedMemory() { return (uint)Environment.WorkingSet; }
        public static uint GetTotalReservedMemory() { return (uint)Environment.WorkingSet; }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        internal static void Reset() { time = 0; deltaTime = 0; realtimeSinceStartup = 0; }
        /// <summary>
        /// realtimeSinceStartup moves only with the simulated frame time here; in Unity it follows
        /// the wall clock whatever the frame time.
        /// </summary>
        internal static void Advance(float dt) { deltaTime = dt; time += dt; realtimeSinceStartup += dt; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                : new Dictionary<string, JsonElement>();
        }
        static void Set(string key, object value) { values[key] = JsonSerializer.SerializeToElement(value); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue)
        {
            return values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        }
        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, PS3, XBOX360 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        internal static readonly List<string> openedURLs = new List<string>();
        internal static bool quit;
        [Obsolete("Use SceneManager")]
        public static string loadedLevelName { get; internal set; }
        public static RuntimePlatform platform { get; internal set; }
        public static string version { get; internal set; }
        public static string persistentDataPath { get; private set; }
        public static NetworkReachability internetReachability { get; internal set; }
        /// <summary>
        /// The address is only recorded in openedURLs; Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) { openedURLs.Add(url); }
        public static void Quit() { quit = true; }
        internal static void Reset(string dataPath)
        {
            persistentDataPath = dataPath;
            loadedLevelName = "";
            platform = RuntimePlatform.Android;
            version = "1.0.0";
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            openedURLs.Clear();
            quit = false;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 640;
        public static int height { get; internal set; } = 960;
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly List<Touch> touchList = new List<Touch>();
        internal static bool held, wasHeld, down;
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        /// <summary>
        /// Only button 0 is mapped here, to the single simulated press; GetButtonDown knows only
        /// "Fire1", whereas Unity reads its buttons from the input settings.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && down; }

        internal static void Reset() { touchList.Clear(); held = wasHeld = down = false; mousePosition = new Vector3(0, 0, 0); }
        internal static void BeginFrame() { down = held && !wasHeld; }
        internal static void EndFrame()
        {
            wasHeld = held;
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touchList.Count; i++)
                touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Stationary };
        }
    }

    public enum TouchScreenKeyboardType { Default }

    public class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
        public string text { get; set; }
        public bool done { get; internal set; }
        public bool active { get; set; }
        internal static TouchScreenKeyboard last;
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
            bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
        {
            return last = new TouchScreenKeyboard { text = text, active = true };
        }
    }
}
