// Stand-in for the Unity engine (UnityEngine): objects, GameObjects and components in one scene, the
// messages Unity sends by name, coroutines. Not a rebuilt engine: just enough for the scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string m_name = "";
        internal bool m_destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : m_name; }
            set { if (this is Component c) c.gameObject.name = value; else m_name = value; }
        }

        public override string ToString() { return name; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Destroy here never brings OnDestroy: the end-of-frame pass runs only OnDisable,
            // while Unity also sends OnDestroy to each destroyed script.
            if (!IsNull(obj) && !Scene.pendingDestroy.Contains(obj)) Scene.pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Does nothing here: Scene.Clear marks every object destroyed, these included, while in
        /// Unity the object lives on through a scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        /// <summary>Clones a GameObject with its children and components (serialized fields copied,
        /// references inside the clone pointed at the clone) into the scene, active.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Scene.CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component) Scene.CopyFields((Component)pair.Key, (Component)pair.Value, map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // Every clone comes out active, even from an inactive source, where Unity keeps the
            // source's activeSelf; the clone's root was built inactive, so this call runs Awake
            // and OnEnable over the tree after the fields were copied.
            clone.SetActive(true);
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        bool m_activeSelf = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Scene.objects.Add(this);
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type t in components)
                if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        internal GameObject(GameObject source, Transform parent)
        {
            name = source.name; tag = source.tag; layer = source.layer; m_activeSelf = parent != null && source.m_activeSelf;
            Scene.objects.Add(this);
            transform = source.transform is RectTransform ? new RectTransform() : new Transform();
            Attach(transform);
            if (parent != null) transform.SetParent(parent, false);
            transform.localPosition = source.transform.localPosition;
            transform.localRotation = source.transform.localRotation;
            transform.localScale = source.transform.localScale;
        }

        internal void Attach(Component c) { c.m_gameObject = this; m_components.Add(c); }

        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return m_activeSelf && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == m_activeSelf) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy) PropagateActive(!was);
        }

        /// <summary>Awake (first time) and OnEnable, or OnDisable, down the active children.</summary>
        internal void PropagateActive(bool active)
        {
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed) continue;
                if (active) c.Activate();
                else c.Deactivate();
            }
            foreach (Transform child in transform)
                if (child.gameObject.m_activeSelf) child.gameObject.PropagateActive(active);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) c.Activate();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (c is T t) return t;
            return default(T);
        }

        /// <summary>Looks at this object first, then up its parents.</summary>
        public T GetComponentInParent<T>()
        {
            // Unlike Unity, which by default skips inactive objects, this looks at every object up
            // the chain, active or not.
            for (Transform t = transform; !ReferenceEquals(t, null); t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the method on every component that has it; none: Debug.LogError.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!Scene.Broadcast(this, methodName, value))
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only: a path with '/' is not walked down the hierarchy as in
            // Unity.
            return Scene.objects.Find(g => !g.m_destroyed && g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag no object carries gives null here; Unity throws when the tag is not defined in
            // the project.
            return Scene.objects.Find(g => !g.m_destroyed && g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken, m_started;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

        internal bool Enabled { get { return !(this is Behaviour b) || b.enabled; } }

        internal void Activate()
        {
            if (!m_awoken) { m_awoken = true; Scene.Call(this, "Awake"); }
            if (Enabled && !m_destroyed) Scene.Call(this, "OnEnable");
        }

        internal void Deactivate()
        {
            if (m_awoken && Enabled) Scene.Call(this, "OnDisable");
            Scene.coroutines.RemoveAll(co => co.owner == this);
        }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (value == m_enabled) return;
                m_enabled = value;
                if (m_awoken && gameObject.activeInHierarchy) Scene.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; the frames resume it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even on an inactive object; Unity logs an error and starts nothing there.
            var co = new Coroutine { owner = this, routine = routine };
            Scene.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) { routine.done = true; Scene.coroutines.Remove(routine); }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Repeat(methodName, time, repeatRate));
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                // A missing method is skipped in silence here, where Unity logs that it could not
                // be called.
                Scene.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int resumeFrame;
        internal double resumeTime;

        internal bool Ready
        {
            get { return Scene.frame >= resumeFrame && Time.s_time >= resumeTime - 1e-4; }
        }

        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; Scene.coroutines.Remove(this); return; }
            object current = routine.Current;
            resumeFrame = Scene.frame + 1;
            resumeTime = 0;
            // Any other yielded value, a nested coroutine included, waits one frame here, where
            // Unity waits for a yielded coroutine to finish.
            if (current is WaitForSeconds w) resumeTime = Time.s_time + w.seconds;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    /// <summary>The one scene: its objects, running coroutines, pending destroys, message calls.</summary>
    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (s_methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null) break;
            }
            s_methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a message by name, private ones included; false when the component has none.</summary>
        internal static bool Call(Component c, string name, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        static object Convert(object arg, Type type)
        {
            if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(arg)) return arg;
            return System.Convert.ChangeType(arg, type);
        }

        internal static bool Broadcast(GameObject g, string name, object arg)
        {
            bool any = false;
            foreach (Component c in g.m_components.ToArray())
                if (c is MonoBehaviour && !c.m_destroyed) any |= Call(c, name, arg);
            return any;
        }

        internal static IEnumerable<Component> Live()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.m_destroyed && g.activeInHierarchy)
                    foreach (Component c in g.m_components.ToArray())
                        if (!c.m_destroyed && c.Enabled && !pendingDestroy.Contains(c)) yield return c;
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, Transform parent = null)
        {
            var g = new GameObject(source, parent);
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.m_components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform) CloneTree(child.gameObject, map, g.transform);
            return g;
        }

        /// <summary>Copies the serialized fields (public or [SerializeField]); references to objects
        /// inside the cloned tree point at their clones.</summary>
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // The loop stops before Behaviour, so a disabled component comes back enabled in the
            // clone, unlike Unity.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        v = copy;
                    }
                    // Lists and arrays of plain values go over as the same instance, so clone and
                    // source share them, and a list of objects keeps its references into the
                    // source; Unity gives the clone its own copies, remapped.
                    f.SetValue(to, v);
                }
        }

        /// <summary>End of frame: destroyed components leave their object, destroyed objects leave the
        /// scene with their children (OnDisable runs first).</summary>
        internal static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                if (o is GameObject g)
                {
                    if (g.activeInHierarchy) g.PropagateActive(false);
                    g.transform.SetParent(null, true, false);
                    MarkDestroyed(g);
                }
                else if (o is Component c && !c.m_destroyed)
                {
                    if (c.gameObject.activeInHierarchy) c.Deactivate();
                    c.m_destroyed = true;
                    c.gameObject.m_components.Remove(c);
                }
                pendingDestroy.Remove(o);
            }
        }

        static void MarkDestroyed(GameObject g)
        {
            foreach (Transform child in g.transform) MarkDestroyed(child.gameObject);
            g.m_destroyed = true;
            foreach (Component c in g.m_components) { c.m_destroyed = true; coroutines.RemoveAll(co => co.owner == c); }
            objects.Remove(g);
        }

        internal static void Clear()
        {
            foreach (GameObject g in objects)
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components) c.m_destroyed = true;
            }
            objects.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            frame = 0;
        }
    }
}
