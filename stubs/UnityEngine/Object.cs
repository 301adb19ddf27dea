// Plain stand-in of the Unity engine (not Unity): Object with Unity's fake null, GameObject,
// Component, MonoBehaviour with its messages and coroutines. Only what the scripts, the example
// and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // Unity's fake null: a destroyed object compares equal to null and converts to false.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        // Copies a GameObject, or a component's whole GameObject (returning the copy's matching component).
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Awake();
            return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.transform.root.gameObject.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(g => g.live).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        // In the scene: not destroyed and not part of a prefab.
        internal bool live => !destroyed && !transform.root.gameObject.prefab;

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (live && c is MonoBehaviour b)
                b.Send("Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Renderer renderer => GetComponent<Renderer>();

        /// <summary>
        /// A message that no component defines is skipped silently, whereas Unity's default
        /// RequireReceiver option logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                b.Send(methodName, value);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.live && g.tag == tag).ToArray();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.live && g.name == name);

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag };
            copy.transform.SetParent(parent, transform.localPosition, transform.localRotation);
            foreach (Component c in components.Skip(1))
                copy.Attach(c.Clone());
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Awake()
        {
            foreach (GameObject g in Tree().ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    b.Send("Awake");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        // The old shortcuts of Unity's early versions.
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so a field that pointed into the original
        /// hierarchy still points there and lists are shared. Unity remaps such references to the
        /// copy and copies serialized lists.
        /// </summary>
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        public void StopAllCoroutines() => Engine.coroutines.ForEach(c => c.done |= c.owner == this);

        public static void print(object message) => Debug.Log(message);

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.started = false;
            return copy;
        }

        // Calls a message by name, public or not; one that returns IEnumerator runs as a coroutine.
        internal void Send(string message, object arg = null)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message);
                messages[(type, message)] = method;
            }
            if (method == null || destroyed)
                return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
            object result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (result is IEnumerator routine)
                StartCoroutine(routine);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Resumes the frame after a plain yield, or once the seconds of a WaitForSeconds have passed.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        int frame;
        float until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready => Time.frameCount >= frame && Time.time >= until - 1e-4f;

        internal void Step()
        {
            done = !routine.MoveNext();
            frame = Time.frameCount + 1;
            // Any yielded value other than WaitForSeconds, a nested Coroutine included, resumes on
            // the next frame, whereas Unity waits for a yielded Coroutine to finish.
            until = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }
}
