// Stand-in for the Unity engine's object model (UnityEngine): objects and their hierarchy,
// components, the life cycle, coroutines and the player loop. Written from the callers in src/;
// it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal static List<Object> pending = new List<Object>();
        public virtual string name { get; set; }

        static bool alive(Object o) => (object)o != null && !o.destroyed;
        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => !alive(a) && !alive(b) || ReferenceEquals(a, b) && alive(a);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (alive(obj) && !pending.Contains(obj)) pending.Add(obj);
        }

        internal static void flushDestroys()
        {
            var list = pending.ToArray();
            pending.Clear();
            foreach (var o in list)
            {
                if (o.destroyed) continue;
                if (o is GameObject g) g.destroy();
                else if (o is Component c)
                {
                    // Only OnDisable runs for a destroyed component. This stub never calls
                    // OnDestroy, which Unity calls on destruction.
                    if (c is MonoBehaviour m && m.enabled && c.gameObject.activeInHierarchy) m.call("OnDisable");
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
        }

        /// <summary>Copies the whole hierarchy of original with its components and field values;
        /// references inside the copied hierarchy point at the copies.</summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = copyTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component) copyFields(pair.Key, pair.Value, map);
            copy.active = false;
            copy.transform.SetParent(parent);
            if (worldPositionStays) copy.transform.position = source.transform.position;
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject copyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components)
                if (!(c is Transform)) copy.attach((Component)(map[c] = (Component)Activator.CreateInstance(c.GetType())));
            foreach (var child in source.transform.children)
                copyTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static void copyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Every instance field not marked NonSerialized is copied, private ones too; Unity's
            // Instantiate copies only serialized fields.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, remap(f.GetValue(from), map));
        }

        static object remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            // Only single references and Object arrays are redirected to the copies. A List of
            // Objects keeps pointing at the originals, whereas Unity remaps those too.
            if (value is Object[] array)
            {
                var copies = (Object[])array.Clone();
                for (int i = 0; i < copies.Length; i++) copies[i] = (Object)remap(copies[i], map);
                return copies;
            }
            return value;
        }

        /// <summary>Components on active objects only, in hierarchy order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var g in GameObject.roots.ToArray()) g.find(list);
            return list.ToArray();
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType<Object>().FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, so casts to RectTransform succeed; Unity
            // gives a new GameObject a plain Transform.
            attach(transform = new RectTransform());
            roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool parentOn = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            if (!value && parentOn) propagate(false);
            active = value;
            if (value && parentOn) propagate(true);
        }

        internal void propagate(bool on)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) m.activate(on);
            foreach (var t in transform.children.ToArray()) t.gameObject.propagate(on);
        }

        internal void attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            attach(c);
            if (c is MonoBehaviour m && activeInHierarchy) m.activate(true);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal void find<T>(List<T> list)
        {
            if (!active) return;
            list.AddRange(components.OfType<T>());
            foreach (var t in transform.children) t.gameObject.find(list);
        }

        internal void destroy()
        {
            if (activeInHierarchy) propagate(false);
            if (transform.parent != null) transform.parent.children.Remove(transform);
            else roots.Remove(this);
            kill(this);
        }

        static void kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var t in g.transform.children) kill(t.gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        /// <summary>Searches this object and its children, skipping inactive objects unless asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            collect(gameObject, includeInactive, list);
            return list.ToArray();
        }

        static void collect<T>(GameObject g, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            list.AddRange(g.GetComponents<T>());
            foreach (var t in g.transform.children) collect(t.gameObject, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched too, whereas Unity's GetComponentInParent returns only
            // components on active objects unless told to include inactive ones.
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    /// <summary>Positions add up the parents' positions and scales; rotation is kept as it is set.</summary>
    public class Transform : Component
    {
        [NonSerialized] internal Transform parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        List<Transform> siblings => parent?.children ?? GameObject.roots.Select(g => g.transform).ToList();
        public int GetSiblingIndex() => siblings.IndexOf(this);

        public void SetAsLastSibling()
        {
            if (parent == null) { GameObject.roots.Remove(gameObject); GameObject.roots.Add(gameObject); }
            else { parent.children.Remove(this); parent.children.Add(this); }
        }

        /// <summary>Keeps the local position.</summary>
        public void SetParent(Transform p)
        {
            // Unity's one-argument SetParent keeps the world position instead.
            if (parent == null) GameObject.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = p;
            if (p == null) GameObject.roots.Add(gameObject); else p.children.Add(this);
        }

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 d = value - parent.position, s = parent.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        /// <summary>
        /// Parents' rotations are not applied to the point here, unlike in Unity.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + Vector3.Scale(lossyScale, point);
        /// <summary>
        /// Reads rotation.z as an angle in degrees about the z axis, where Unity derives right from
        /// the whole rotation.
        /// </summary>
        public Vector3 right => new Vector3(MathF.Cos(rotation.z * MathF.PI / 180), MathF.Sin(rotation.z * MathF.PI / 180), 0);

        /// <summary>A relative path of child names; inactive children are found too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.Find(c => c.name == part)) == null) return null;
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) m.call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public IEnumerator steps;
            public string method;
            public double at, period;
            public int frame;
        }

        [NonSerialized] internal bool awoken, started;
        [NonSerialized] List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { steps = routine };
            routines.Add(r);
            step(r);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            routines.Add(new Routine { method = methodName, at = Time.now + time, period = repeatRate });
        }

        void step(Routine r)
        {
            if (!r.steps.MoveNext()) { routines.Remove(r); return; }
            r.frame = Time.frame;
            // Only WaitForSecondsRealtime delays by time here. Any other yielded value, null or a
            // nested IEnumerator alike, just waits one frame, while Unity runs a nested
            // IEnumerator to its end first.
            r.at = Time.now + (r.steps.Current is WaitForSecondsRealtime w ? w.seconds : 0);
        }

        internal void tick()
        {
            foreach (var r in routines.ToArray())
            {
                if (!routines.Contains(r) || Time.now + 1e-9 < r.at) continue;
                if (r.method == null) { if (Time.frame > r.frame) step(r); continue; }
                r.at += r.period;
                call(r.method);
            }
        }

        internal void activate(bool on)
        {
            if (on)
            {
                if (!awoken) { awoken = true; call("Awake"); }
                if (enabled) call("OnEnable");
            }
            else
            {
                if (enabled) call("OnDisable");
                routines.Clear();
            }
        }

        /// <summary>Calls the most derived method of that name, private ones too.</summary>
        internal void call(string method)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                // A message such as Start declared to return IEnumerator has its return value
                // dropped, so its body never runs, whereas Unity runs it as a coroutine.
                if (m != null) { m.Invoke(this, null); return; }
            }
        }
    }

    public static class Time
    {
        internal static double now;
        internal static int frame;
        public static float realtimeSinceStartup => (float)now;
        public static float unscaledDeltaTime => 1f / 60;
        public static float deltaTime => 1f / 60;
    }

    /// <summary>The host's player loop: runs frames of a fixed 1/60 s.</summary>
    public static class PlayerLoop
    {
        public static void RunFrame()
        {
            Time.frame++;
            Time.now += 1.0 / 60;
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var m in behaviours)
                if (!m.started && m.enabled && m.gameObject.activeInHierarchy) { m.started = true; m.call("Start"); }
            foreach (var m in behaviours)
                if (m.started && m.enabled && m.gameObject.activeInHierarchy) m.call("Update");
            foreach (var m in Object.FindObjectsOfType<MonoBehaviour>()) m.tick();
            // Dynamic bodies move once per frame, after Update and the coroutines; Unity steps
            // physics in fixed steps before Update.
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
                if (body.bodyType == RigidbodyType2D.Dynamic) body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            foreach (var trail in Object.FindObjectsOfType<TrailRenderer>()) trail.points.Add(trail.transform.position);
            Object.flushDestroys();
        }
    }
}
