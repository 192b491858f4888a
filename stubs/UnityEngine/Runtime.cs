// Stand-in for the Unity engine (not Unity itself): application, player prefs, input, time,
// random numbers, logging, immediate-mode GUI, value types and the Android bridge, with only the
// members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SystemLanguage { English, French, German, Spanish, Swedish, Unknown }

    public static class Application
    {
        /// <summary>The app's id, a fixed player setting.</summary>
        public static string bundleIdentifier { get { return "com.example.wordsearch"; } }

        /// <summary>Follows the machine's UI culture; the invariant culture (LANG=C) gives English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": case "iv": return SystemLanguage.English;
                    case "es": return SystemLanguage.Spanish;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "sv": return SystemLanguage.Swedish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static string persistentDataPath
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".config", "unity3d", "WordSearch"); }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        /// <summary>Prints the address the phone would open.</summary>
        public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

        public static void LoadLevel(int index) { Player.Load(index); }

        public static void LoadLevel(string name) { Player.Load(name); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Player.Running = false;
        }
    }

    /// <summary>Values kept in a file under persistentDataPath, written by Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        static KeyCode? pressed;
        static bool touchEnded;

        public static bool GetKeyDown(KeyCode key) { return pressed == key; }

        public static int touchCount { get { return touchEnded ? 1 : 0; } }

        public static Touch GetTouch(int index) { return new Touch { phase = TouchPhase.Ended }; }

        /// <summary>Player's part: the key is down in the next frame.</summary>
        public static void Press(KeyCode key) { pressed = key; }

        /// <summary>Player's part: a finger lifts from the screen in the next frame.</summary>
        public static void EndTouch() { touchEnded = true; }

        internal static void Clear()
        {
            pressed = null;
            touchEnded = false;
            GUILayout.tapped = null;
        }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>The upper bound is excluded; with min equal to max, min is returned.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }

    public static class GUILayout
    {
        internal static string tapped;

        /// <summary>Player's part: what OnGUI drew in the last frame.</summary>
        public static List<string> Shown = new List<string>();

        public static void Label(string text) { Shown.Add(text); }

        public static bool Button(string text)
        {
            Shown.Add("[" + text + "]");
            return text == tapped;
        }

        /// <summary>Player's part: the button with that label is tapped in the next frame.</summary>
        public static void Tap(string label) { tapped = label; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }

        public static bool operator !=(Color x, Color y) { return !(x == y); }

        public override bool Equals(object o) { return o is Color && this == (Color)o; }

        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    /// <summary>
    /// The Android bridge, standing for a phone: UnityPlayer's current activity, its package
    /// manager, and the installed packages, a list kept here.
    /// </summary>
    public class AndroidJavaObject
    {
        /// <summary>The phone's installed packages: empty unless a test adds one.</summary>
        public static List<string> InstalledPackages = new List<string>();

        object value;

        internal AndroidJavaObject(object value) { this.value = value; }

        public T Call<T>(string methodName, params object[] args)
        {
            List<AndroidJavaObject> list = value as List<AndroidJavaObject>;
            switch (methodName)
            {
                case "getPackageManager": return (T)(object)new AndroidJavaObject("PackageManager");
                case "getInstalledPackages":
                    return (T)(object)new AndroidJavaObject(InstalledPackages.Select(p => new AndroidJavaObject(p)).ToList());
                case "size": return (T)(object)list.Count;
                case "get": return (T)(object)list[(int)args[0]];
                default: throw new NotSupportedException(methodName);
            }
        }

        /// <summary>A package's fields: packageName.</summary>
        public T Get<T>(string fieldName) { return (T)value; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>UnityPlayer.currentActivity.</summary>
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }
    }
}
