// Stand-in for Unity's engine: the frame loop, levels, time, screen, input and saved preferences.
// Engine is the host's side: it registers the scene builder, gives input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public float until;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        internal static bool pressed;
        internal static string nextLevel;
        internal static AsyncOperation loading;
        static int frameCount;

        public static Action<string> sceneBuilder;
        public static bool quitAsked;

        public static void Reset()
        {
            foreach (var o in objects.ToArray()) o.Remove();
            coroutines.Clear(); destroys.Clear(); keys.Clear(); lastKeys.Clear(); PlayerPrefs.values.Clear(); GUI.drawn.Clear();
            pressed = quitAsked = AudioListener.pause = false;
            nextLevel = Application.loadedLevelName = null;
            loading = null;
            sceneBuilder = null;
            Time.time = Time.deltaTime = frameCount = 0;
            Time.timeScale = 1;
            Screen.SetResolution(1000, 500, false);
        }

        public static IEnumerable<T> All<T>() { return objects.Where(g => g.Live).SelectMany(g => g.components.OfType<T>()); }

        // A touch at a point counted from the top left, as GUI rectangles are, held during the next frame.
        public static void Press(float x, float y)
        {
            pressed = true;
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        }

        // Holds a key down during the next frame; a key held over several frames is held before each.
        public static void Hold(KeyCode key) { keys.Add(key); }

        public static void Load(string level)
        {
            foreach (var o in objects.ToArray()) o.Remove();
            destroys.Clear();
            GUI.drawn.Clear();
            nextLevel = null;
            Application.loadedLevelName = level;
            Console.WriteLine("LoadLevel " + level);
            sceneBuilder?.Invoke(level);
            if (loading != null) loading.isDone = true;
            loading = null;
        }

        /// <summary>
        /// Each frame here runs Start, Update, coroutines, body movement and one OnGUI pass, in
        /// that order; Unity moves bodies in its fixed step before Update and can call OnGUI
        /// several times a frame.
        /// </summary>
        public static void Frame(float length)
        {
            frameCount++;
            Time.deltaTime = length * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in behaviours.ToArray())
                if (b.gameObject.Live && !b.started)
                {
                    b.started = true;
                    if (b.Send("Start") is IEnumerator routine) Run(b, routine);
                }
            foreach (var b in behaviours.ToArray()) if (b.gameObject.Live) b.Send("Update");
            foreach (var c in coroutines.ToArray()) if (c.owner.gameObject.Live && Ready(c)) Step(c);
            foreach (var body in All<Rigidbody>().ToArray())
                if (!body.asleep) body.transform.position += body.velocity * Time.deltaTime;
            GUI.drawn.Clear();
            foreach (var b in behaviours.ToArray()) if (b.gameObject.Live) b.Send("OnGUI");
            foreach (var o in destroys.ToArray()) o.Remove();
            destroys.Clear();
            if (nextLevel != null) Load(nextLevel);
            lastKeys.Clear();
            lastKeys.UnionWith(keys);
            keys.Clear();
            pressed = false;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
        }

        static bool Ready(Coroutine c)
        {
            if (c.frame == frameCount) return false;
            if (c.routine.Current is WaitForSeconds) return Time.time >= c.until;
            return !(c.routine.Current is AsyncOperation op) || op.isDone;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
            c.frame = frameCount;
            if (c.routine.Current is WaitForSeconds wait) c.until = Time.time + wait.seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1000;
        public static int height { get; private set; } = 500;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !Engine.lastKeys.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && Engine.pressed; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) { Engine.nextLevel = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return Engine.loading = new AsyncOperation();
        }

        /// <summary>
        /// Quit here only prints and sets quitAsked for the host loop to stop; in a Unity player
        /// build it closes the application.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.quitAsked = true;
        }

        /// <summary>
        /// OpenURL here prints the address instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only integers are kept, in memory for this run; Unity also stores floats and strings and
        /// keeps values between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }
}
