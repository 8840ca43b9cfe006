// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    public class Object
    {
        static int ids;
        internal int id = ++ids;
        internal bool dead;
        internal string _name = "";
        public string name
        {
            get => this is Component c ? c.go._name : _name;
            set { if (this is Component c) c.go._name = value; else _name = value; }
        }

        // An object is "null" once destroyed, as in Unity.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.dead;
        public static bool operator ==(Object x, Object y) => ReferenceEquals(x, y) || (ReferenceEquals(x, null) ? !y : ReferenceEquals(y, null) && !x);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;
        public override string ToString() => dead ? "null" : name + " (" + GetType().FullName + ")";

        // Default copy of a plain asset; Mesh, Material and Texture2D deep-copy their arrays.
        protected internal virtual Object CloneObject() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) { if (obj) Engine.pending.Add(obj); }
        public static void DestroyImmediate(Object obj) { if (obj) Kill(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.go;
            // Any GameObject is marked, child or root, whereas Unity only keeps root GameObjects
            // (or components on them) across loads and logs a warning for a child.
            if (g != null) g.keep = true;
        }

        internal static void Kill(Object o)
        {
            // A Transform is skipped without a message here, while Unity logs an error when asked
            // to destroy a Transform and tells the caller to destroy the GameObject instead.
            if (o.dead || o is Transform) return;
            if (o is GameObject g)
            {
                foreach (var c in g.comps.ToArray()) if (!(c is Transform)) Kill(c);
                foreach (var k in g.tr.kids.ToArray()) Kill(k.go);
                g.tr.p?.kids.Remove(g.tr);
                GameObject.all.Remove(g);
                g.tr.dead = true;
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    if (m.on) { m.on = false; Engine.Send(m, "OnDisable"); }
                    if (m.awoken) Engine.Send(m, "OnDestroy");
                    Engine.Stop(m, null);
                    m.CancelInvoke();
                }
                c.go.comps.Remove(c);
            }
            o.dead = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null, default(Quaternion));
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null, default(Quaternion));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, position, rotation);

        static T Clone<T>(T o, Transform parent, Vector3? pos, Quaternion rot) where T : Object
        {
            if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
            var g = o as GameObject ?? (o as Component)?.go;
            if (g == null)
            {
                var c = o.CloneObject();
                c.id = ++ids; c.dead = false; c.name = o.name + "(Clone)";
                return (T)c;
            }
            var map = new Dictionary<Object, Object>();
            var r = Dup(g, map);
            foreach (var kv in map) if (kv.Key is Component s && !(s is Transform)) CopyFields(s, kv.Value, map, 0);
            r._name = g._name + "(Clone)";
            if (parent) r.tr.SetParent(parent, false);
            else if (pos != null) { r.tr.position = pos.Value; r.tr.rotation = rot; }
            else if (g.tr.p) { r.tr.position = g.tr.position; r.tr.rotation = g.tr.rotation; r.tr.localScale = g.tr.lossyScale; }
            Engine.Sync(r);
            return (T)map[o];
        }

        // Copies the hierarchy and creates the components, without running any of them yet.
        static GameObject Dup(GameObject s, Dictionary<Object, Object> map)
        {
            var d = new GameObject(s._name, s.tr is RectTransform) { act = s.act, tag = s.tag };
            map[s] = d; map[s.tr] = d.tr;
            d.tr.CopyPose(s.tr);
            foreach (var c in s.comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                d.Attach(n); map[c] = n;
                if (c is Behaviour b) ((Behaviour)n).en = b.en;
            }
            foreach (var k in s.tr.kids) { var dk = Dup(k.go, map).tr; dk.p = d.tr; d.tr.kids.Add(dk); }
            return d;
        }

        static readonly object Skip = new object();
        static bool IsEvent(Type t) => t != null && (t.Namespace == "UnityEngine.Events" || IsEvent(t.BaseType));
        static bool Framework(Type t) { var n = t.Assembly.GetName().Name; return n == "mscorlib" || n == "netstandard" || n.StartsWith("System"); }

        // Serialized fields as Unity copies them: every field of the engine's own classes; public or
        // [SerializeField] fields of the scripts. Runtime listeners (UnityEvent, delegates) are not copied.
        static void CopyFields(object s, object d, Dictionary<Object, Object> map, int depth)
        {
            for (var t = s.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                    {
                        var v = Copy(f.GetValue(s), map, depth);
                        if (v != Skip) f.SetValue(d, v);
                    }
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out var c) ? c : o;
            var t = v.GetType();
            if (depth > 9 || v is Delegate || IsEvent(t)) return Skip;
            if (v is Array a && a.Rank == 1)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Elem(a.GetValue(i), map, depth), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) n.Add(Elem(e, map, depth));
                return n;
            }
            if (Framework(t) || !t.IsSerializable && t.Assembly != typeof(Object).Assembly) return Skip;
            var d = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : FormatterServices.GetUninitializedObject(t);
            CopyFields(v, d, map, depth + 1);
            return d;
        }

        static object Elem(object e, Dictionary<Object, Object> map, int depth) { var x = Copy(e, map, depth); return x == Skip ? null : x; }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.tr;
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled
        {
            get => en;
            set { if (en == value) return; en = value; if (this is MonoBehaviour m) Engine.Sync(m); }
        }
        public bool isActiveAndEnabled => en && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, on;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCo(methodName, false, null);
        public Coroutine StartCoroutine(string methodName, object value) => StartCo(methodName, true, value);
        public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);
        Coroutine StartCo(string n, bool has, object v) => Engine.Send(this, n, has, v, true) is IEnumerator e ? Engine.Start(this, e, n) : null;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Timer { m = this, n = methodName, t = Time.t + time, r = repeatRate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.m == this);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class GameObject : Object
    {
        // Every live GameObject, in creation order.
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> comps = new List<Component>();
        internal Transform tr;
        internal bool act = true, keep;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)))
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            _name = name;
            Attach(tr = rect ? new RectTransform() : new Transform());
            all.Add(this);
        }
        internal void Attach(Component c) { c.go = this; comps.Add(c); }

        public Transform transform => tr;
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// in the project is set, and CompareTag reports an undefined tag as an error.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;
        public bool activeSelf => act;
        public bool activeInHierarchy => act && (tr.p is null || tr.p.go.activeInHierarchy);
        public void SetActive(bool value) { if (act == value) return; act = value; Engine.Sync(this); }

        public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default(T); }
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
        IEnumerable<GameObject> Tree(bool inactive)
        {
            if (!inactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var k in tr.kids.ToArray()) foreach (var g in k.go.Tree(inactive)) yield return g;
        }
        public T GetComponentInChildren<T>() => Tree(false).SelectMany(g => g.comps.OfType<T>()).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(tr is RectTransform)) UseRectTransform();
                return tr;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!comps.Exists(c => r.m_Type0.IsInstanceOfType(c))) AddComponent(r.m_Type0);
            var n = (Component)Activator.CreateInstance(type, true);
            Attach(n);
            if (n is MonoBehaviour m) Engine.Sync(m);
            return n;
        }
        void UseRectTransform()
        {
            var n = new RectTransform { go = this, p = tr.p, lr = tr.lr, ls = tr.ls };
            n.LP = tr.lp;
            n.kids.AddRange(tr.kids);
            foreach (var k in n.kids) k.p = n;
            if (n.p != null) n.p.kids[n.p.kids.IndexOf(tr)] = n;
            comps[0] = n; tr.dead = true; tr = n;
        }

        // Calls the method on every MonoBehaviour that has it, private ones too.
        public void SendMessage(string methodName) => Send(methodName, false, null);
        public void SendMessage(string methodName, object value) => Send(methodName, true, value);
        void Send(string n, bool has, object v)
        {
            if (!activeInHierarchy) return;
            foreach (var m in comps.OfType<MonoBehaviour>().ToArray()) Engine.Send(m, n, has, v, false);
        }

        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split('/');
            string rest = string.Join("/", parts.Skip(1));
            foreach (var g in all.ToArray())
                if (g._name == parts[0] && (!name.StartsWith("/") || g.tr.p is null))
                {
                    var t = parts.Length > 1 ? g.tr.Find(rest) : g.tr;
                    if (t != null && t.go.activeInHierarchy) return t.go;
                }
            return null;
        }
        /// <summary>
        /// An undefined tag gives an empty array in this stub, unlike Unity, which throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }
}
