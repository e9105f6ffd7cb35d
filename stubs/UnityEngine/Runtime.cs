// Stand-in for Unity's runtime services: Debug, Time, Input and KeyCode, GUI, Application, Screen, PlayerPrefs
// (a file under Application.persistentDataPath) and JsonUtility (System.Text.Json, fields).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Host.Log(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Host.Log("Warning: " + message);
        public static void LogError(object message) => Host.Log("Error: " + message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        internal static readonly HashSet<string> pending = new HashSet<string>();
        static HashSet<string> current = new HashSet<string>();
        internal static float? pendingSlider, slider;
        internal static void BeginFrame()
        {
            current = new HashSet<string>(pending);
            pending.Clear();
            slider = pendingSlider;
            pendingSlider = null;
        }
        internal static void Clear() { pending.Clear(); current.Clear(); pendingSlider = slider = null; }
        internal static bool Down(string key) => current.Contains(key);
        public static bool GetKeyDown(string name) => Down(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => Down(key.ToString().ToLowerInvariant());
    }

    public static class GUI
    {
        /// <summary>
        /// Ignores the rect and draws nothing. Unlike Unity's clickable button, it is true only in
        /// a frame whose input holds "gui:" followed by the button's text.
        /// </summary>
        public static bool Button(Rect position, string text) => Input.Down("gui:" + text);
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
            => Input.slider is float v ? Mathf.Clamp(v, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue)) : value;
        /// <summary>The labels drawn in the last frame's OnGUI (the host's show prints them).</summary>
        internal static readonly List<string> labels = new List<string>();
        public static void Label(Rect position, string text) => labels.Add(text);
    }

    public static class Application
    {
        static string persistent;
        /// <summary>Where PlayerPrefs and downloaded files live: the setting PERSISTENT_DATA_PATH, else a folder in the user's home.</summary>
        public static string persistentDataPath
        {
            get => persistent ??= Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") is string s && s != ""
                ? s : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BounceMissile");
            set => persistent = value;
        }
        /// <summary>The Assets folder beside the built game.</summary>
        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed sizes, whereas Unity reports the current screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> prefs;
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, int> Prefs => prefs ??= System.IO.File.Exists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, int>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int v) ? v : defaultValue;
        /// <summary>
        /// Writes the file on every set, whereas Unity keeps changes in memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs));
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }
}
