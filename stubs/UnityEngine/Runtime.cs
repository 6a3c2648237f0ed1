// Stand-in for UnityEngine's runtime services (not Unity): Debug (to the console), Application, Time (the
// Player's simulated clock), Screen, PlayerPrefs (a file under persistentDataPath), and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        private sealed class ConsoleLogger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        public static ILogger unityLogger { get; } = new ConsoleLogger();
        public static bool isDebugBuild => true;

        private static void Write(LogType type, object message)
        {
            if (!unityLogger.logEnabled) return;
            var text = message?.ToString() ?? "Null";
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.Error.WriteLine($"{type}: {text}");
            Application.Logged(text, type == LogType.Log ? "" : Environment.StackTrace, type);
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
    }

    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer, WebGLPlayer, WindowsEditor, OSXEditor, LinuxEditor }

    public static class Application
    {
        private static string persistent;

        /// <summary>The folder for the player's saved data (created on first use); the host may set it.</summary>
        public static string persistentDataPath
        {
            get
            {
                persistent ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Otogi");
                Directory.CreateDirectory(persistent);
                return persistent;
            }
            set
            {
                persistent = value;
                PlayerPrefs.Forget();
            }
        }

        public static string temporaryCachePath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Otogi")).FullName;
        public static string dataPath => AppContext.BaseDirectory;
        /// <summary>The platform the player reports; the host may set it.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Logged(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        /// <summary>There is no browser: the URL is written to the log.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Time
    {
        public static float time => Player.Time;
        public static float deltaTime => Player.FrameTime * timeScale;
        public static float unscaledDeltaTime => Player.FrameTime;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount => Player.FrameCount;
        public static float realtimeSinceStartup => Player.RealtimeSinceStartup;
    }

    /// <summary>The screen's size in pixels, held as values.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    /// <summary>Saved settings, kept in PlayerPrefs.json under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = File.Exists(FilePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, object>()
                    : new Dictionary<string, object>();
                AppDomain.CurrentDomain.ProcessExit -= OnExit;
                AppDomain.CurrentDomain.ProcessExit += OnExit;
                return values;
            }
        }

        private static void OnExit(object sender, EventArgs e) => Save();

        internal static void Forget() => values = null;

        public static void SetInt(string key, int value) => Values[key] = (long)value;
        public static void SetFloat(string key, float value) => Values[key] = (double)value;
        public static void SetString(string key, string value) => Values[key] = value;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is double d ? (float)d : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            if (values != null) File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) => this.header = header;
    }
}
