// Stand-in for the Unity engine, which cannot run here: only what the game's scripts call, plus
// what the host's part needs to build a scene (Resources.Add) and let game time pass (Time.Pass).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        bool destroyed;

        // As in Unity: a destroyed object counts as false.
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, while Unity also accepts a component; rotation
            // is ignored and the position is set as local, where Unity sets world position and
            // rotation.
            var copy = (GameObject)Instantiate(original);
            copy.transform.localPosition = position;
            return copy;
        }

        /// <summary>
        /// Copies a GameObject with its children and components; references that point into the
        /// original tree point into the copy.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<Object, Object>();
            CopyTree((GameObject)original, map);
            foreach (var copy in map.Values)
                for (var t = copy.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, Remap(f.GetValue(copy), map));
            // Awake runs on every copied behaviour, even on inactive objects, which Unity skips
            // until they are activated.
            foreach (var copy in map.Values.OfType<MonoBehaviour>())
                copy.Call("Awake");
            return map[original];
        }

        static void CopyTree(GameObject go, Dictionary<Object, Object> map)
        {
            map[go] = (Object)go.MemberwiseClone();
            foreach (var c in go.components)
                map[c] = (Object)c.MemberwiseClone();
            foreach (var child in go.transform.children)
                CopyTree(child.gameObject, map);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(list.GetType());
                foreach (var item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once, and a GameObject leaves its parent immediately, so
            // childCount drops at once; Unity destroys at the end of the frame.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                go.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf => active;

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component and, as Unity does, calls its Awake.</summary>
        public Component AddComponent(Type type)
        {
            // Awake runs here whether or not the object is active, unlike Unity.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            // Parent rotation and scale are ignored; Unity's world position applies both.
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children match, while Unity's Find also accepts a slash-separated path.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.name == name);

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Time.At(time, this, methodName, () => Call(methodName));
        public void CancelInvoke(string methodName) => Time.Cancel(this, methodName);

        /// <summary>Runs the routine up to its first yield now, the rest on game time.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Time.At((routine.Current as WaitForSeconds)?.seconds ?? 0, this, null, () => StartCoroutine(routine));
        }

        internal void Call(string methodName)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float time;
        static List<(float due, Object owner, string name, Action action)> pending = new List<(float, Object, string, Action)>();

        internal static void At(float delay, Object owner, string name, Action action) => pending.Add((time + delay, owner, name, action));
        internal static void Cancel(Object owner, string name) => pending.RemoveAll(p => p.owner == owner && p.name == name);

        /// <summary>Host call: lets game time pass, running what falls due in order of time.</summary>
        public static void Pass(float seconds)
        {
            float end = time + seconds;
            while (pending.Count > 0)
            {
                var next = pending.OrderBy(p => p.due).First();
                if (next.due > end)
                    break;
                pending.Remove(next);
                time = next.due;
                if (next.owner)
                    next.action();
            }
            time = end;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host call: registers an asset under its Resources path.</summary>
        public static void Add(string path, Object asset) => assets[path] = asset;

        public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
        public static Object Load(string path, Type type)
        {
            var asset = Load(path);
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    /// <summary>The engine's console: the host reads and clears what was logged.</summary>
    public static class Debug
    {
        public static List<string> Logged = new List<string>();

        public static void Log(object message) => Logged.Add(message.ToString());
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;

        // The stand-in draws nothing, so there is no size to fit to the sprite.
        public void SetNativeSize()
        {
        }
    }
}
