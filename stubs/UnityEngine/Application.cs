// Stand-in for Unity's Application, Debug, PlayerPrefs, Screen, SystemInfo and Random on a desktop process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// This is fixed; Unity returns the version set in the project's Player Settings.
        /// </summary>
        public static string version => "1.0";
        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath
        {
            get
            {
                // The path comes from UNITY_PERSISTENT_PATH or the temp folder and is created on
                // each read, unlike Unity's per-platform, per-company and per-product folder.
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "game-persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>The language of the process's UI culture, Unknown when it has none.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.Parent.Equals(CultureInfo.InvariantCulture)) culture = culture.Parent;
                return Enum.TryParse(culture.EnglishName, out SystemLanguage lang) ? lang : SystemLanguage.Unknown;
            }
        }

        internal static void RaiseLog(string message, LogType type)
        {
            LogCallback handlers = logMessageReceived;
            if (handlers == null || Frames.mainThread != Environment.CurrentManagedThreadId) return;
            handlers.Invoke(message, new StackTrace(2, true).ToString(), type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log, "");
        public static void LogWarning(object message) => Write(message, LogType.Warning, "Warning: ");
        public static void LogError(object message) => Write(message, LogType.Error, "Error: ");
        public static void LogError(object message, Object context) => Write(message, LogType.Error, "Error: ");
        public static void LogException(Exception exception) => Write(exception, LogType.Exception, "Exception: ");
        /// <summary>
        /// Both draw nothing; Unity draws these lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        static void Write(object message, LogType type, string prefix)
        {
            string text = message?.ToString() ?? "Null";
            Console.WriteLine(prefix + text);
            Application.RaiseLog(text, type);
        }
    }

    /// <summary>Saved settings, kept in PlayerPrefs.json under the persistent data path.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (values == null || loadedFrom != file)
                {
                    loadedFrom = file;
                    values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        /// <summary>
        /// Each set and DeleteAll writes the file at once, and this stub has no public Save; Unity
        /// keeps changes in memory until PlayerPrefs.Save or quit.
        /// </summary>
        static void Save() => File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values));

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";
        public static int GetInt(string key, int defaultValue) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed portrait size whatever the window; Unity reports the real screen.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Desktop";
        public static string operatingSystem => RuntimeInformation.OSDescription;
        /// <summary>
        /// These figures are fixed, not read from the hardware as in Unity.
        /// </summary>
        public static int graphicsMemorySize => 1024;
        public static int graphicsShaderLevel => 50;
        public static int processorCount => Environment.ProcessorCount;
        public static int processorFrequency => 2000;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);

        /// <summary>Stable per machine and user.</summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float value => (float)random.NextDouble();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    /// <summary>
    /// This enum has no ChineseSimplified or ChineseTraditional, both of which Unity's enum has.
    /// </summary>
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown,
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
