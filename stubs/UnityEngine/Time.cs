// Stand-in for Unity's Time, Screen, Input, Random, Debug, Application, PlayerPrefs and small services.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale = 1;
        internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0; timeScale = 1; }
        internal static void Advance(float step)
        {
            realtimeSinceStartup += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }

    public sealed class Screen
    {
        public static int width { get; private set; } = 480;
        public static int height { get; private set; } = 800;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public sealed class Input
    {
        static bool held, wasHeld;
        static Vector3 pointer;
        static List<Touch> touches = new List<Touch>();
        static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        /// <summary>Host: a finger or mouse button held (or not) at a screen point, from the next frame on.</summary>
        public static void SetPointer(bool down, Vector3 position)
        {
            held = down; pointer = position;
            touches.Clear();
            // A held pointer always reports Moved, even on its first frame, where Unity reports
            // Began.
            if (down) touches.Add(new Touch { position = position, phase = TouchPhase.Moved });
        }
        /// <summary>Host: the key is released in the next frame.</summary>
        public static void SetKeyUp(KeyCode k) { keysUp.Add(k); }
        internal static void Reset() { held = wasHeld = false; touches.Clear(); keysUp.Clear(); }
        internal static void EndFrame() { wasHeld = held; keysUp.Clear(); }

        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        /// <summary>
        /// button is ignored: one pointer state answers for every button, while Unity tracks each
        /// mouse button apart.
        /// </summary>
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return !held && wasHeld; }
        public static Vector3 mousePosition { get { return pointer; } }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public sealed class Random
    {
        /// <summary>
        /// The fixed seed repeats the same numbers on every run unless InitState is called. Unity
        /// seeds its generator differently each run.
        /// </summary>
        static System.Random rng = new System.Random(0);
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public class Debug
    {
        /// <summary>Errors logged since the host's last look (tests read it).</summary>
        public static List<string> Errors = new List<string>();
        public static TextWriter Out = Console.Error;
        public static void Log(object message) { Out.WriteLine(message); }
        public static void LogError(object message) { Errors.Add("" + message); Out.WriteLine("Error: " + message); }
        public static void LogException(Exception e, string where)
        {
            Errors.Add(where + ": " + e);
            Out.WriteLine("Exception in " + where + ": " + e);
        }
    }

    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

    public class Application
    {
        /// <summary>
        /// The platform is always Android, whatever the host runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static string streamingAssetsPath { get { return Engine.StreamingAssetsPath; } }
        public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.LoadAsync(levelName); }
    }

    /// <summary>Progress kept in a file in the folder the host names (Engine.PrefsFolder).</summary>
    public sealed class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static bool dirty;
        static string File { get { return Path.Combine(Engine.PrefsFolder ?? ".", "prefs.txt"); } }
        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        int i = line.LastIndexOf('=');
                        if (i > 0) values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
                    }
                return values;
            }
        }
        internal static void Reload() { values = null; dirty = false; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; dirty = true; }
        public static void DeleteAll() { Values.Clear(); dirty = true; }
        internal static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File)));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> p in Values) lines.Add(p.Key + "=" + p.Value);
            System.IO.File.WriteAllLines(File, lines);
        }
    }

    public class Handheld
    {
        /// <summary>
        /// This does nothing here, while Unity vibrates the device.
        /// </summary>
        public static void Vibrate() { }
    }

    public sealed class SystemInfo
    {
        /// <summary>
        /// This reports the memory available to the .NET runtime in megabytes, not the device RAM
        /// that Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public sealed class RenderSettings : Object
    {
        public static Color ambientLight;
    }
}
