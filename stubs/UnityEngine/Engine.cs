// Stand-in for the Unity engine (4.x API), written for this project: the frame loop that a host runs,
// time, screen, input, saved preferences and the application's scene and quit requests. The host
// builds a scene from code, sets Screen and Input before a frame and calls Engine.RunFrame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool unloadRequested;

        /// <summary>The components of the active objects, at the time of asking.</summary>
        internal static List<Component> Components()
        {
            return objects.Where(o => o.alive).SelectMany(o => o.components).ToList();
        }

        internal static List<MonoBehaviour> Behaviours() { return Components().OfType<MonoBehaviour>().ToList(); }

        /// <summary>
        /// One frame: Awake for behaviours new since the last frame, Start before their first step,
        /// FixedUpdate, the physics step, Update, LateUpdate, OnGUI; then time advances.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && b.enabled))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            Send("FixedUpdate");
            Physics2D.Step(deltaTime);
            Send("Update");
            Send("LateUpdate");
            Send("OnGUI");
            Time.time += deltaTime;
            Input.EndFrame();
            if (unloadRequested) Unload();
        }

        static void Send(string methodName)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.receivesMessages) behaviour.Call(methodName);
        }

        /// <summary>Destroys every object of the loaded scene.</summary>
        public static void Unload()
        {
            unloadRequested = false;
            foreach (GameObject gameObject in objects.ToArray()) Object.Destroy(gameObject);
        }

        /// <summary>Back to a fresh start: no scene, no input, no saved preferences, time zero.</summary>
        public static void Reset()
        {
            Unload();
            Physics2D.touching.Clear();
            Input.Clear();
            PlayerPrefs.DeleteAll();
            Application.loadedLevelName = null;
            Application.quitRequested = false;
            Time.time = 0;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;

        public static int height { get; set; } = 720;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Input as the host sets it before a frame; a key or button is down on the frame it is first held.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        static readonly bool[] buttons = new bool[3], buttonsBefore = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }

        public static void SetMouseButton(int button, bool held) { buttons[button] = held; }

        public static bool GetMouseButton(int button) { return buttons[button]; }

        public static bool GetMouseButtonDown(int button) { return buttons[button] && !buttonsBefore[button]; }

        public static bool GetMouseButtonUp(int button) { return !buttons[button] && buttonsBefore[button]; }

        internal static void EndFrame()
        {
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            buttons.CopyTo(buttonsBefore, 0);
        }

        internal static void Clear()
        {
            axes.Clear();
            keys.Clear();
            System.Array.Clear(buttons, 0, buttons.Length);
            EndFrame();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Quit and scene loads are recorded for the host; a load unloads the scene at the frame's end.</summary>
    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static bool quitRequested { get; internal set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.unloadRequested = true;
        }

        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Saved preferences, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }
}
