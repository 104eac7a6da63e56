// Stand-in for the Unity engine's player loop and scene loading (UnityEngine.SceneManagement):
// the host registers a build of each scene, loads one, and runs frames here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class Engine
    {
        const float FrameTime = 1f / 60;
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<(Object obj, double at)> doomed = new List<(Object, double)>();
        internal static double clock;
        internal static int frame;
        internal static bool building;
        internal static Action endOfFrame;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string sceneName, pendingScene;

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static IEnumerable<GameObject> Roots { get { return roots; } }

        public static void Reset()
        {
            Load(null);
            clock = 0;
            Time.timeScale = 1;
            Application.quitRequested = false;
        }

        public static void Load(string name)
        {
            foreach (GameObject go in roots.ToArray()) Kill(go);
            doomed.Clear();
            DOTween.tweens.Clear();
            sceneName = name;
            pendingScene = null;
            if (name == null) return;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject go in roots.ToArray()) Wake(go);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !Application.quitRequested; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            // deltaTime is a fixed sixtieth of a second times timeScale, so timeScale 0 freezes
            // the clock; Unity measures the real time since the last frame instead.
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            StartPending();
            foreach (Behaviour b in Live())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, FindMethod(b.GetType(), "Update"), null);
            foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>())
                if (b.gameObject.activeInHierarchy) b.Tick(false);
            DOTween.Step(Time.deltaTime);
            foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>())
                if (b.gameObject.activeInHierarchy) b.Tick(true);
            Action late = endOfFrame;
            endOfFrame = null;
            late?.Invoke();
            foreach (var d in doomed.ToArray())
            {
                if (clock < d.at) continue;
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (pendingScene != null) Load(pendingScene);
        }

        /// <summary>Start for each enabled script not yet started; the host calls it before input too.</summary>
        public static void StartPending()
        {
            for (bool more = true; more;)
            {
                more = false;
                foreach (Behaviour b in Live().Where(b => b.enabled && !b.started && b.gameObject.activeInHierarchy))
                {
                    more = b.started = true;
                    Call(b, FindMethod(b.GetType(), "Start"), null);
                }
            }
        }

        static Behaviour[] Live()
        {
            return roots.ToArray().SelectMany(r => r.GetComponentsInChildren<Behaviour>()).ToArray();
        }

        internal static void Wake(GameObject go)
        {
            if (building) return;
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>().Where(b => !b.awake))
            {
                b.awake = true;
                Call(b, FindMethod(b.GetType(), "Awake"), null);
            }
        }

        internal static void Halt(GameObject go)
        {
            foreach (MonoBehaviour b in go.Tree().SelectMany(g => g.GetComponents<MonoBehaviour>()))
            {
                b.routines.Clear();
                b.invokes.Clear();
            }
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                if (obj.destroyed) return;
                Halt(go);
                foreach (GameObject g in go.Tree())
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else roots.Remove(go);
            }
            obj.destroyed = true;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length < 2);
                if (m != null) return m;
            }
            return null;
        }

        internal static object Call(object target, MethodInfo m, object value)
        {
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The scene loads at the end of the current Frame. A name never given to AddScene throws
        /// KeyNotFoundException there, where Unity logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
    }
}
