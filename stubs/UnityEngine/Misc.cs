// A plain stand-in for the Unity engine, for building and running the terminal's scripts without Unity:
// logging, Application, SystemInfo, PlayerPrefs (a file), input set by the host, screen and IMGUI odds and ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    sealed class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    /// <summary>Lines go to the host's sink (Host.Log); unityLogger.logEnabled = false silences all but exceptions.</summary>
    public static class Debug
    {
        internal static Action<string> sink = Console.WriteLine;
        public static ILogger unityLogger { get; } = new Logger();
        static void Write(string s) { if (unityLogger.logEnabled) sink?.Invoke(s); }
        static string Str(object o) => o == null ? "Null" : o.ToString();
        public static void Log(object message) => Write(Str(message));
        /// <summary>
        /// Warnings and errors go to the same sink as plain lines and are marked only by a text
        /// prefix, where Unity keeps a log type for each.
        /// </summary>
        public static void LogWarning(object message) => Write("[Warning] " + Str(message));
        public static void LogError(object message) => Write("[Error] " + Str(message));
        /// <summary>Printed even when logging is off, so failures stay visible; reflection frames are left out.</summary>
        public static void LogException(Exception exception)
        {
            var lines = exception.ToString().Split('\n').Where(l => !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_"));
            sink?.Invoke("[Exception] " + string.Join("\n", lines).TrimEnd());
        }
    }

    /// <summary>Unity's Mono runtime has the DOS and Windows code pages (DotNetZip reads entry names as IBM437);
    /// .NET has them once registered, done here when the engine is first used.</summary>
    static class CodePages
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    public enum RuntimePlatform { WindowsPlayer = 2, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>
        /// Reading dataPath, persistentDataPath or streamingAssetsPath creates the folder if it is
        /// missing, where Unity only returns the path.
        /// </summary>
        static string Dir(string path) { Directory.CreateDirectory(path); return path; }
        /// <summary>&lt;current dir&gt;/Data</summary>
        public static string dataPath => Dir(Path.Combine(Directory.GetCurrentDirectory(), "Data"));
        /// <summary>&lt;current dir&gt;/Persistent</summary>
        public static string persistentDataPath => Dir(Path.Combine(Directory.GetCurrentDirectory(), "Persistent"));
        public static string streamingAssetsPath => Dir(Path.Combine(dataPath, "StreamingAssets"));
        /// <summary>
        /// Always WindowsPlayer whatever system this runs on, unlike Unity, which reports the
        /// actual player platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>Ends the host loop (Host.QuitRequested).</summary>
        public static void Quit() { Engine.quitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only logs the address, where Unity would open it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class SystemInfo
    {
        static string id;
        /// <summary>A hash of the machine id: 40 hex characters, stable per machine.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id != null) return id;
                string seed = null;
                foreach (var f in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                    try { if (File.Exists(f)) { seed = File.ReadAllText(f).Trim(); break; } } catch (IOException) { }
                if (string.IsNullOrEmpty(seed)) seed = Environment.MachineName + "/" + Environment.UserName;
                using var sha = SHA1.Create();
                return id = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(seed)).Select(b => b.ToString("x2")));
            }
        }
    }

    /// <summary>Kept in persistentDataPath/PlayerPrefs.txt, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        internal static void Reset() { prefs = null; }
        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unesc(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
                char c = s[++i]; b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        static Dictionary<string, object> Prefs
        {
            get
            {
                var path = FilePath;
                if (prefs != null && loadedFrom == path) return prefs;
                prefs = new Dictionary<string, object>(); loadedFrom = path;
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Unesc(p[1]), v = Unesc(p[2]);
                        if (p[0] == "i" && int.TryParse(v, out int i)) prefs[k] = i;
                        else if (p[0] == "f" && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) prefs[k] = f;
                        else if (p[0] == "s") prefs[k] = v;
                    }
                return prefs;
            }
        }
        public static void Save()
        {
            var lines = Prefs.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Esc(kv.Key) + "\t"
                + Esc(kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString()));
            File.WriteAllLines(FilePath, lines);
        }
        static void Set(string key, object v) { Prefs[key] = v; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        AltGr = 313, Mouse0 = 323, Mouse1, Mouse2
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Keys are set by the host (Host.Press) for one frame: down that frame, up the next.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        static readonly List<KeyCode> order = new List<KeyCode>();
        internal static readonly List<KeyCode> frameKeys = new List<KeyCode>();
        internal static void Queue(KeyCode k) { if (queued.Add(k)) order.Add(k); }
        internal static void Reset() { queued.Clear(); held.Clear(); last.Clear(); order.Clear(); frameKeys.Clear(); inputString = ""; mousePosition = Vector3.zero; }
        internal static void BeginFrame()
        {
            held.Clear(); frameKeys.Clear(); frameKeys.AddRange(order);
            foreach (var k in order) held.Add(k);
            queued.Clear(); order.Clear();
            inputString = string.Concat(frameKeys.Select(Char).Where(c => c != '\0'));
        }
        internal static void EndFrame() { last.Clear(); foreach (var k in held) last.Add(k); }
        internal static IEnumerable<Event> GuiEvents()
        {
            foreach (var k in frameKeys) yield return new Event { type = EventType.KeyDown, keyCode = k };
            yield return new Event { type = EventType.Repaint };
        }
        internal static char Char(KeyCode k)
        {
            int v = (int)k;
            if (k == KeyCode.Return || k == KeyCode.KeypadEnter) return '\n';
            if (k >= KeyCode.Keypad0 && k <= KeyCode.Keypad9) return (char)('0' + v - (int)KeyCode.Keypad0);
            return v >= 32 && v < 127 ? (char)v : k == KeyCode.Backspace ? '\b' : '\0';
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => frameKeys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => last.Contains(key) && !held.Contains(key);
        public static bool GetKey(string name) => GetKey(Key(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Key(name));
        static KeyCode Key(string name)
        {
            string n = name.Replace(" ", "").ToLowerInvariant();
            switch (n)
            {
                case "enter": return KeyCode.Return;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "[enter]": return KeyCode.KeypadEnter;
            }
            if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
            if (n.Length == 3 && n[0] == '[' && char.IsDigit(n[1])) return KeyCode.Keypad0 + (n[1] - '0');
            foreach (KeyCode k in Enum.GetValues(typeof(KeyCode))) if (k.ToString().ToLowerInvariant() == n) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => frameKeys.Count > 0;
        public static string inputString { get; private set; } = "";
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// There is no mouse, axis or touch input here: these give false, 0 and no touches whatever
        /// the host does.
        /// </summary>
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static float GetAxis(string axisName) => 0;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
    }

    public enum EventType { KeyDown = 4, Repaint = 7, Layout = 8 }

    /// <summary>The IMGUI event handed to OnGUI: one KeyDown per key pressed in the frame, then a Repaint.</summary>
    public sealed class Event
    {
        public static Event current { get; set; } = new Event();
        public EventType type { get; set; } = EventType.Layout;
        public KeyCode keyCode { get; set; }
        public bool isKey => type == EventType.KeyDown;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };
        public static bool fullScreen { get; private set; } = true;
        public static int sleepTimeout { get; set; } = -2;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class QualitySettings
    {
        internal static int level = 2;
        /// <summary>
        /// Always these three names, where Unity lists the levels set in the project;
        /// SetQualityLevel only stores the index and ignores applyExpensiveChanges.
        /// </summary>
        public static string[] names => new[] { "Low", "Medium", "High" };
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
    }

    public sealed class GUISkin : ScriptableObject { }

    /// <summary>IMGUI: nothing is drawn.</summary>
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static GUISkin skin { get; set; } = new GUISkin();
        public static void Label(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    /// <summary>Copy puts the text on a process-wide clipboard.</summary>
    public sealed class TextEditor
    {
        internal static string clipboard = "";
        public string text { get; set; } = "";
        /// <summary>
        /// Does nothing: Copy here always takes the whole text, where Unity copies only the
        /// selected part to the system clipboard.
        /// </summary>
        public void SelectAll() { }
        public void Copy() => clipboard = text;
    }

    /// <summary>Android only: off Android making one throws, as in a desktop player.</summary>
    public class AndroidJavaObject
    {
        protected AndroidJavaObject() { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => default;
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => default;
        public FieldType GetStatic<FieldType>(string fieldName) => default;
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw new UnityException("AndroidJavaClass is only available on Android."); }
    }
}

// Imported by some scripts, which use nothing from them (a namespace needs a type to exist in an assembly).
namespace UnityEngine.Rendering { sealed class NamespaceMarker { } }
namespace UnityEngine.SocialPlatforms.Impl { sealed class NamespaceMarker { } }
