// Engine stand-in: time, input, assets, levels, logging, layers and the immediate-mode GUI that the
// game scripts call, and Host, the console host's side: it runs frames and sets what the player does.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();

        public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return held.Contains(buttonName) && !last.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }

        internal static void EndFrame()
        {
            last.Clear();
            last.UnionWith(held);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            if (!Host.assets.TryGetValue(path, out Object asset) && Host.builders.TryGetValue(path, out Func<Object> build))
            {
                Scene.building++;
                try { Host.assets[path] = asset = build(); }
                finally { Scene.building--; }
            }
            return asset;
        }

        public static void UnloadUnusedAssets() { }
    }

    public static class Application
    {
        public static void Quit() { Host.quitAsked = true; }
        public static void LoadLevel(string name) { Scene.pendingLevel = name; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.logs.Add(message + ""); }
        public static void LogWarning(object message) { Host.logs.Add(message + ""); }
    }

    public static class LayerMask
    {
        public static string LayerToName(int layer) { return Host.layers.TryGetValue(layer, out string n) ? n : ""; }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static void Label(string text) { Host.labels.Add(text); }

        public static bool Button(string text)
        {
            Host.labels.Add("[" + text + "]");
            if (Host.click != text) return false;
            Host.click = null;
            return true;
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
        {
            if (Host.slider == null) return value;
            value = Mathf.Clamp(Host.slider.Value, leftValue, rightValue);
            Host.slider = null;
            return value;
        }
    }

    /// <summary>
    /// The host's side of the stand-in: registers assets, levels and layers, sets the input, runs
    /// frames (each frame 0.02 s of real time: fixed steps, Start, Update, coroutines, OnGUI, end of
    /// frame, deferred destroys and level loads) and reads what the scripts showed.
    /// </summary>
    public static class Host
    {
        public const float frameTime = 0.02f;
        public static string level;
        public static bool quitAsked;
        public static string click;
        public static float? slider;
        public static readonly List<string> logs = new List<string>(), errors = new List<string>();
        public static readonly List<string> sounds = new List<string>(), labels = new List<string>();
        internal static readonly Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static readonly Dictionary<int, string> layers = new Dictionary<int, string>();

        public static float time { get { return (float)Scene.now; } }
        public static IEnumerable<GameObject> active { get { return Scene.Active(); } }

        public static void Asset(string path, Func<Object> build) { builders[path] = build; assets.Remove(path); }
        public static void Level(string name, Action build) { levels[name] = build; }
        public static void Layer(int index, string name) { layers[index] = name; }

        /// <summary>Drops every object, kept ones too, without messages, and starts the clock again.</summary>
        public static void Reset()
        {
            Scene.Clear();
            Time.timeScale = 1f;
            Random.source = new System.Random(1);
            Hold();
            Input.last.Clear();
            logs.Clear();
            errors.Clear();
            sounds.Clear();
            labels.Clear();
            quitAsked = false;
            level = null;
        }

        public static void Load(string name) { Scene.Load(name); }

        /// <summary>
        /// What is held from now on: buttons and keys by name, axes as Name=value, and click=text or
        /// slider=value for the GUI's next button or slider.
        /// </summary>
        public static void Hold(params string[] inputs)
        {
            Input.held.Clear();
            Input.axes.Clear();
            click = null;
            slider = null;
            foreach (string s in inputs)
            {
                string[] kv = s.Split('=');
                if (kv.Length == 1) Input.held.Add(s);
                else if (kv[0] == "click") click = kv[1];
                else if (kv[0] == "slider") slider = float.Parse(kv[1], CultureInfo.InvariantCulture);
                else Input.axes[kv[0]] = float.Parse(kv[1], CultureInfo.InvariantCulture);
            }
        }

        public static void Frame() { Scene.Frame(); }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--) Scene.Frame();
        }
    }
}
