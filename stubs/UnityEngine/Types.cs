// Stand-in for the engine's plain types and services that the project's scripts touch: values,
// time, input, application, logging, PlayerPrefs, Resources, scenes and the components that only
// hold data (the engine's rendering, audio output and animation are not rebuilt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        /// <summary>
        /// Uses default float formatting; Unity rounds each component to a fixed number of
        /// decimals.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color clear { get { return new Color(0, 0, 0, 0); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here; in Unity these are read-only and report the actual window size.
        /// </summary>
        public static int width = 960, height = 540;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { B, D, Escape, F6, Tab, Mouse0 }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetKeyDown(KeyCode key) { return EngineHost.pressed.Contains(key); }
        /// <summary>
        /// Only button 0 is reported; Unity reports every mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.pressed.Contains(KeyCode.Mouse0); }
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static int targetFrameRate { get; set; } = 30;
        public static string persistentDataPath = Environment.GetEnvironmentVariable("STANDIN_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "joy1");
        public static void Quit() { EngineHost.quit = true; }
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Log(string message, string stack, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            logMessageReceived?.Invoke(message, stack, type);
        }
    }

    public enum LogType { Error, Warning, Log, Exception }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public static class Debug
    {
        /// <summary>
        /// The stack trace passed to logMessageReceived is empty here; Unity passes one for Log and
        /// LogError.
        /// </summary>
        public static void Log(object message) { Application.Log(message + "", "", LogType.Log); }
        public static void LogError(object message) { Application.Log(message + "", "", LogType.Error); }
        public static void LogException(Exception e) { Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Prefs()
        {
            if (prefs != null) return prefs;
            prefs = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) prefs[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                }
            return prefs;
        }

        static void Set(string key, string value)
        {
            Prefs()[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            // The whole file is rewritten on each set; Unity keeps changes in memory until Save or
            // quit.
            File.WriteAllLines(FilePath, prefs.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }

        static string Get(string key) { return Prefs().TryGetValue(key, out var v) ? v : null; }

        public static bool HasKey(string key) { return Get(key) != null; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key) { return Get(key) ?? ""; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        /// <summary>
        /// Values are stored as text, so GetInt also parses a value set by SetString; Unity keeps
        /// the type and returns the default there.
        /// </summary>
        public static int GetInt(string key) { return int.TryParse(Get(key), out var v) ? v : 0; }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key) { return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0; }
        public static void DeleteAll() { Prefs().Clear(); if (File.Exists(FilePath)) File.Delete(FilePath); }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            // A missing path or an asset of another type creates and registers an empty asset;
            // Unity returns null.
            if (!EngineHost.assets.TryGetValue(path, out var asset) || !(asset is T))
                EngineHost.AddAsset(path, asset = new T { name = path.Substring(path.LastIndexOf('/') + 1) });
            return (T)asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return EngineHost.assets.Where(a => a.Key.StartsWith(path + "/") && a.Value is T).Select(a => (T)a.Value).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture.name }; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played (the engine's animation itself is not rebuilt).</summary>
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { var go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Ignores camera, size, pivot, rotation and scale and always returns true; Unity
            // projects the point through the camera onto the rectangle's plane.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build index is ignored and only a flag for the host is set; UnloadScene never
        /// unloads anything.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { EngineHost.loadScene = true; }
        public static bool UnloadScene(int sceneBuildIndex) { return false; }
    }
}
