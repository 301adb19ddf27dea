// Plain stand-in of the Unity engine (not Unity): time, input set by the host, PlayerPrefs in
// memory, levels, the web page's calls (recorded), logging and the immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.step;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        M = 109,
    }

    // Held buttons, keys and mouse buttons as the host set them; down and up hold for one frame.
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> before = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetMouseButton(int button) => held.Contains("mouse" + button);
        public static bool GetMouseButtonDown(int button) => down.Contains("mouse" + button);
        public static bool GetMouseButtonUp(int button) => up.Contains("mouse" + button);

        internal static void Edges()
        {
            down = new HashSet<string>(held.Except(before));
            up = new HashSet<string>(before.Except(held));
            before = new HashSet<string>(held);
        }

        internal static void Reset()
        {
            axes.Clear();
            held.Clear();
            Edges();
            mousePosition = Vector3.zero;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        // Removes every scene object not kept by DontDestroyOnLoad; the kept ones hear OnLevelWasLoaded.
        public static void LoadLevel(int index)
        {
            foreach (GameObject g in Engine.objects.Where(g => g.live && g.transform.parent == null && !g.kept).ToList())
                Engine.Remove(g);
            loadedLevel = index;
            foreach (GameObject g in Engine.objects.Where(g => g.live).ToList())
                g.SendMessage("OnLevelWasLoaded", index);
        }

        // The web page: each call is recorded in Engine.pageCalls and printed.
        public static void ExternalCall(string functionName, params object[] args) =>
            Page(functionName + "(" + string.Join(", ", args) + ")");

        public static void ExternalEval(string script) => Page(script);

        static void Page(string call)
        {
            Engine.pageCalls.Add(call);
            Debug.Log("page: " + call);
        }

        internal static void Reset() => loadedLevel = 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public sealed class GUILayoutOption
    {
    }

    // The texts drawn in the last frame are in Engine.drawn; Engine.Click and Engine.Type queue input
    // for the next OnGUI.
    public static class GUI
    {
        public static bool Toggle(Rect position, bool value, string text) => GUILayout.Button(text) ? !value : value;
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) => Engine.drawn.Add(text);

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            Label(text);
            return Engine.clicks.Remove(text);
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            if (Engine.typed.Count > 0)
                text = Engine.typed.Dequeue();
            Label(text);
            return text;
        }

        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
    }
}
