// Plain stand-in of the Unity engine (not Unity): the host's side. It builds prefabs, feeds input,
// steps frames and empties the scene between runs. The engine is static: run one scene at a time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static float step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        public static readonly List<string> pageCalls = new List<string>();
        public static readonly List<string> drawn = new List<string>();
        internal static readonly List<string> clicks = new List<string>();
        internal static readonly Queue<string> typed = new Queue<string>();
        static GameObject hovered;

        // A GameObject kept out of the scene: never updated, found, hit or collided; copied by Instantiate.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;
        public static void SetButton(string buttonName, bool held) => Hold(buttonName, held);
        public static void SetKey(KeyCode key, bool held) => Hold(key.ToString(), held);
        public static void SetMouseButton(int button, bool held) => Hold("mouse" + button, held);

        static void Hold(string name, bool held)
        {
            if (held)
                Input.held.Add(name);
            else
                Input.held.Remove(name);
        }

        // Queues a click on the GUI control with this text, or text typed into the next field, for the next OnGUI.
        public static void Click(string text) => clicks.Add(text);
        public static void Type(string text) => typed.Enqueue(text);

        static List<MonoBehaviour> Behaviours(bool started) => objects.Where(g => g.live)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours(true))
                b.Send(message);
        }

        public static void Frame()
        {
            Input.Edges();
            foreach (MonoBehaviour b in Behaviours(false))
            {
                b.started = true;
                b.Send("Start");
                b.Send("Main");
            }
            Send("FixedUpdate");
            Physics.TriggerStep();
            MouseEvents();
            Send("Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.owner && c.Ready)
                    c.Step();
            coroutines.RemoveAll(c => c.done || !c.owner);
            drawn.Clear();
            Send("OnGUI");
            clicks.Clear();
            foreach (Object o in destroyQueue.ToList())
                Remove(o);
            destroyQueue.Clear();
            Time.frameCount++;
            Time.time = Time.frameCount * step;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / step); i > 0; i--)
                Frame();
        }

        // The object under the pointer, seen by the main camera, gets OnMouseOver; the one left gets OnMouseExit.
        static void MouseEvents()
        {
            Camera cam = Camera.main;
            GameObject now = cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)
                ? hit.collider.gameObject : null;
            if (hovered && hovered != now)
                hovered.SendMessage("OnMouseExit");
            hovered = now;
            now?.SendMessage("OnMouseOver");
        }

        internal static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (GameObject part in g.Tree().ToList())
                {
                    part.destroyed = true;
                    part.components.ForEach(c => c.destroyed = true);
                    objects.Remove(part);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // Empties the scene and resets time, input, PlayerPrefs, the GUI queue and the page calls.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
                Remove(g);
            coroutines.Clear();
            destroyQueue.Clear();
            pageCalls.Clear();
            drawn.Clear();
            clicks.Clear();
            typed.Clear();
            hovered = null;
            Time.time = 0;
            Time.frameCount = 0;
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Physics.Reset();
            Application.Reset();
        }
    }
}
