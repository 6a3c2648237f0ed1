// Stand-in for UnityEngine's runtime services (not Unity): Debug (to the console), Application, Time (the
// Player's simulated clock), PlayerPrefs (a file under persistentDataPath), Screen, Input, and the attributes.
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

        /// <summary>A log line goes to standard output; a warning or an error, with its kind, to standard error;
        /// then to Application.logMessageReceived.</summary>
        private static void Write(LogType type, object message)
        {
            if (!unityLogger.logEnabled) return;
            var text = message?.ToString() ?? "Null";
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.Error.WriteLine($"{type}: {text}");
            Application.Logged(text, type);
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        /// <summary>Pauses the editor; a player (this stand-in) has no editor, so the call has no effect, as in Unity's players.</summary>
        public static void Break() { }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, WebGLPlayer }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        private static string persistent;

        /// <summary>The folder for the player's saved data (created on first use); the host may set it.</summary>
        public static string persistentDataPath
        {
            get
            {
                persistent ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Otogi");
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

        /// <summary>The player's own folder (read-only data).</summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        /// <summary>A folder for cached files (created on first use).</summary>
        public static string temporaryCachePath
        {
            get
            {
                var path = Path.Combine(Path.GetTempPath(), "Otogi");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Called with each message that Debug logs.</summary>
        public static event LogCallback logMessageReceived;

        internal static void Logged(string text, LogType type) => logMessageReceived?.Invoke(text, Environment.StackTrace, type);

        /// <summary>A player has no browser here: the address is logged.</summary>
        public static void OpenURL(string url) => Debug.Log($"OpenURL: {url}");
    }

    /// <summary>The screen's size in pixels; the host may set it.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1136;
        public static int height { get; set; } = 640;
    }

    /// <summary>The keyboard and mouse: no device is attached; the host presses keys through UnityEngine.StandIn.Keys.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && down.Contains(KeyCode.Mouse0);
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

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) => this.tooltip = tooltip;
    }

    /// <summary>Marks the components a script needs on its object; AddComponent adds them first where missing.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    /// <summary>Limits a float or int field to [min, max] in the inspector (the stand-in has no inspector).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) => this.header = header;
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>For the host: presses and releases keys (and the mouse button, KeyCode.Mouse0 at a position).
    /// A key pressed or released counts as down or up until the end of the frame.</summary>
    public static class Keys
    {
        static Keys() => Player.EndOfFrame += () => { Input.down.Clear(); Input.up.Clear(); };

        public static void Press(KeyCode key)
        {
            if (Input.held.Add(key)) Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key)) Input.up.Add(key);
        }

        public static void Click(Vector3 position)
        {
            Input.mousePosition = position;
            Press(KeyCode.Mouse0);
            Release(KeyCode.Mouse0);
        }
    }
}
