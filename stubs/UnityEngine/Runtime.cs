// Stand-in for UnityEngine's runtime services (not Unity): Debug (to the console), Application, Time (the
// Player's simulated clock), PlayerPrefs (a file under persistentDataPath), and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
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

        /// <summary>A log line goes to standard output; a warning or an error, with its kind, to standard error.</summary>
        private static void Write(string kind, object message)
        {
            if (!unityLogger.logEnabled) return;
            var text = message?.ToString() ?? "Null";
            if (kind == null) Console.WriteLine(text);
            else Console.Error.WriteLine($"{kind}: {text}");
        }

        public static void Log(object message) => Write(null, message);
        public static void LogWarning(object message) => Write("Warning", message);
        public static void LogWarningFormat(string format, params object[] args) => Write("Warning", string.Format(format, args));
        public static void LogError(object message) => Write("Error", message);
        public static void LogException(Exception exception) => Write("Exception", exception);
        /// <summary>Pauses the editor; a player (this stand-in) has no editor, so the call has no effect, as in Unity's players.</summary>
        public static void Break() { }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, WebGLPlayer }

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
                PlayerPrefs.Forget();
                persistent = value;
            }
        }

        /// <summary>The platform the player reports; the host may set it.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
    }

    public static class Time
    {
        public static float time => Player.Time;
        public static float deltaTime => Player.FrameTime;
        public static float realtimeSinceStartup => Player.RealtimeSinceStartup;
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
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath),
                        new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) ?? new Dictionary<string, object>()
                    : new Dictionary<string, object>();
                AppDomain.CurrentDomain.ProcessExit -= OnExit;
                AppDomain.CurrentDomain.ProcessExit += OnExit;
                return values;
            }
        }

        private static void OnExit(object sender, EventArgs e) => Save();

        /// <summary>Before the data folder changes: saves the values where they were, and reads them afresh next time.</summary>
        internal static void Forget()
        {
            Save();
            values = null;
        }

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
