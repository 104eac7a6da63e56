// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): the members the game's scripts and the host call.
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
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !Gone(o); }

        public static bool operator ==(Object a, Object b)
        {
            if (Gone(a) || Gone(b)) return Gone(a) && Gone(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// The original must be a GameObject, so passing a component throws InvalidCastException.
        /// Unity would copy the component's whole GameObject and return the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = (GameObject)(Object)original;
            return (T)(Object)Instantiate(src, src.transform.position, src.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject go = ((GameObject)(Object)original).Clone(null, map);
            go.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
            Engine.roots.Add(go);
            go.transform.localPosition = position;
            go.transform.rotation = rotation;
            Engine.Wake(go);
            return (T)(Object)go;
        }

        /// <summary>
        /// Destroying a component only sets its destroyed flag. It stays in its GameObject's
        /// component list, so GetComponent can still return it, and Frame keeps calling its Update.
        /// No OnDestroy is called for anything. Unity removes the component and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj) Engine.doomed.Add((obj, Engine.clock + t));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.roots.ToArray().SelectMany(r => r.GetComponentsInChildren<T>()).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only Halt or Wake runs here, so OnEnable and OnDisable are never called on scripts,
            // unlike Unity.
            if (was && !activeInHierarchy) Engine.Halt(this);
            if (!was && activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            if (transform != null && activeInHierarchy) Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));
        }

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
        {
            var go = (GameObject)Copy();
            map[this] = go;
            go.components = new List<Component>();
            foreach (Component c in components)
            {
                Component k = c.Clone();
                k.gameObject = go;
                go.components.Add(k);
                map[c] = k;
            }
            go.transform = (Transform)map[transform];
            go.transform.children = new List<Transform>();
            go.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(go.transform);
            foreach (Transform child in transform.children) child.gameObject.Clone(go.transform, map);
            return go;
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                MethodInfo m = Engine.FindMethod(script.GetType(), methodName);
                if (m == null) continue;
                received = true;
                if (Engine.Call(script, m, value) is IEnumerator routine) script.StartCoroutine(routine);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Engine.roots.ToArray().SelectMany(r => r.Tree()).FirstOrDefault(g => g.activeInHierarchy && g.Matches(path, path.Length - 1));
        }

        bool Matches(string[] path, int i)
        {
            if (name != path[i]) return false;
            if (i == 0) return true;
            return transform.parent != null && transform.parent.gameObject.Matches(path, i - 1);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        internal virtual Component Clone() { return (Component)Copy(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awake, started;

        internal override Component Clone()
        {
            var b = (Behaviour)base.Clone();
            b.awake = b.started = false;
            return b;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal object wait;
        internal double until;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines = new List<Coroutine>();
        internal List<(string method, double at, int frame)> invokes = new List<(string, double, int)>();

        internal override Component Clone()
        {
            var b = (MonoBehaviour)base.Clone();
            b.routines = new List<Coroutine>();
            b.invokes = new List<(string, double, int)>();
            return b;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            if (Advance(c)) routines.Add(c);
            return c;
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Engine.clock + time, Engine.frame));
        }

        bool Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            c.wait = c.routine.Current;
            c.frame = Engine.frame;
            if (c.wait is WaitForSeconds w) c.until = Engine.clock + w.seconds;
            return true;
        }

        bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || c.frame == Engine.frame) return false;
            if (c.wait is WaitForSeconds) return Engine.clock >= c.until;
            if (c.wait is WaitUntil u) return u.predicate();
            // Any other yielded value, including a Coroutine or a nested IEnumerator, resumes on
            // the next frame. Unity would wait for that nested coroutine to finish.
            return true;
        }

        internal void Tick(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
                if (routines.Contains(c) && Ready(c, endOfFrame) && !Advance(c)) routines.Remove(c);
            if (endOfFrame) return;
            foreach (var call in invokes.ToArray())
            {
                if (!invokes.Contains(call) || Engine.clock < call.at || call.frame == Engine.frame) continue;
                invokes.Remove(call);
                Engine.Call(this, Engine.FindMethod(GetType(), call.method), null);
            }
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } }

        public Vector3 position
        {
            // The world position only adds localPosition to the parent's position and ignores the
            // parent's rotation and localScale, which Unity applies.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
            position = world;
        }

        /// <summary>
        /// Only direct children are matched by exact name, so a path such as "a/b" finds nothing;
        /// Unity's Transform.Find follows such paths.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
    }
}
