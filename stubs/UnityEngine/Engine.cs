// Stand-in for Unity's player loop and scene manager: the host registers scenes, loads them and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by this fixed step, where Unity uses the real frame time; at
        /// the default 1/30, Run(1f) steps round(1 / (1/30)) = 30 frames.
        /// </summary>
        public static float FrameStep = 1f / 30f;
        public static bool QuitRequested;
        public static string PrefsFolder;
        public static string StreamingAssetsPath;
        public static string CurrentScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static AsyncOperation pendingOp;
        static List<Routine> routines = new List<Routine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static HashSet<long> touching = new HashSet<long>();

        class Routine
        {
            public MonoBehaviour owner; public string name; public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait; public float until; public Coroutine handle = new Coroutine();
        }
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void RequestQuit() { QuitRequested = true; }

        /// <summary>All live scene objects (not prefabs, not destroyed); inactive ones included.</summary>
        public static IEnumerable<GameObject> AllObjects { get { return objects.Where(g => !g.destroyed && !g.IsAsset).ToList(); } }
        /// <summary>Active scene objects, as GameObject.Find sees them.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.Live).ToList(); } }

        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.asset = true;
            return go;
        }

        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear();
            pendingScene = null; pendingOp = null; QuitRequested = false; CurrentScene = null; building = false;
            Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Random.InitState(0);
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && !g.IsAsset && g.transform.parent == null && !g.keep) Kill(g);
            objects.RemoveAll(g => g.destroyed);
            CurrentScene = name;
            List<GameObject> before = objects.ToList();
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (GameObject g in objects.Except(before).ToList())
                if (g.transform.parent == null && g.Live) WakeTree(g);
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
            pendingScene = name;
            pendingOp = new AsyncOperation();
            return pendingOp;
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }

        public static void Step()
        {
            Time.Advance(FrameStep);
            Starts();
            foreach (MonoBehaviour m in Behaviours())
                if (m.started && m.enabled && m.gameObject.Live && !m.destroyed) Messages.Call(m, "Update");
            foreach (Component c in objects.Where(g => g.Live).SelectMany(g => g.components).ToList()) if (!c.destroyed) c.EngineTick();
            Starts();
            RunRoutines();
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat >= 0) i.at += Math.Max(i.repeat, 0.0001f); else invokes.Remove(i);
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                Messages.Invoke(i.owner, i.method, null);
            }
            foreach (MonoBehaviour m in Behaviours())
                if (m.started && m.enabled && m.gameObject.Live && !m.destroyed) Messages.Call(m, "LateUpdate");
            Triggers();
            EndOfFrame();
            Input.EndFrame();
            PlayerPrefs.Flush();
        }

        /// <summary>Start, before a script's first Update, coroutine step or invoke.</summary>
        static void Starts()
        {
            foreach (MonoBehaviour m in Behaviours())
                if (!m.started && m.enabled && m.gameObject.Live && !m.destroyed) { m.started = true; Messages.Call(m, "Start"); }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> l = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToList())
                if (g.Live) foreach (Component c in g.components) { MonoBehaviour m = c as MonoBehaviour; if (m != null && m.awake) l.Add(m); }
            return l;
        }

        internal static void WakeTree(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            root.Collect(tree);
            foreach (GameObject g in tree) if (g.Live) Wake(g);
        }
        internal static void SleepTree(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            root.Collect(tree);
            foreach (GameObject g in tree) Sleep(g);
        }

        /// <summary>Awake (once) and OnEnable for the scripts of an object that has become live.</summary>
        internal static void Wake(GameObject g)
        {
            foreach (Component c in g.components.ToList())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || m.destroyed || !g.Live) continue;
                bool first = !m.awake;
                if (first) { m.awake = true; Messages.Call(m, "Awake"); }
                if (m.enabled && g.Live && !m.destroyed) Messages.Call(m, "OnEnable");
            }
        }
        internal static void Sleep(GameObject g)
        {
            foreach (Component c in g.components.ToList())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || !m.awake) continue;
                routines.RemoveAll(r => r.owner == m);
                if (m.enabled) Messages.Call(m, "OnDisable");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string name)
        {
            Routine r = new Routine { owner = owner, name = name };
            r.stack.Push(e);
            // On an inactive object the coroutine is not started and its handle reads as done at
            // once, with nothing logged, where Unity logs an error.
            if (!owner.gameObject.Live) { r.handle.done = true; return r.handle; }
            routines.Add(r);
            Advance(r);
            return r.handle;
        }
        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner && (name == null || r.name == name))) r.handle.done = true;
            routines.RemoveAll(r => r.owner == owner && (name == null || r.name == name));
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner.destroyed || !r.owner.gameObject.Live) { routines.Remove(r); continue; }
                object w = r.wait;
                // Only null, WaitForSeconds, AsyncOperation, Coroutine and WWW can ever be ready,
                // so any other yielded value, a number for instance, stalls the coroutine for
                // good, where Unity resumes it a frame later.
                bool ready = w == null
                    || (w is WaitForSeconds && Time.time >= r.until)
                    || (w is AsyncOperation && ((AsyncOperation)w).isDone)
                    || (w is Coroutine && ((Coroutine)w).done)
                    || (w is WWW);
                if (ready) Advance(r);
            }
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator e = r.stack.Peek();
                bool more;
                more = e.MoveNext();
                if (!routines.Contains(r)) return;
                if (!more) { r.stack.Pop(); continue; }
                object w = e.Current;
                if (w is IEnumerator) { r.stack.Push((IEnumerator)w); continue; }
                r.wait = w;
                if (w is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)w).seconds;
                return;
            }
            r.handle.done = true;
            routines.Remove(r);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.ToList())
            {
                if (d.Value > Time.time) continue;
                doomed.Remove(d);
                if (d.Key.destroyed) continue;
                if (d.Key is GameObject) Kill((GameObject)d.Key);
                else if (d.Key is Component) KillComponent((Component)d.Key);
                else d.Key.destroyed = true;
            }
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene != null)
            {
                string s = pendingScene; AsyncOperation op = pendingOp;
                pendingScene = null; pendingOp = null;
                // A scene asked for asynchronously loads at the end of the frame that asked for
                // it, and its operation turns done at once, with no frames spent loading.
                LoadScene(s);
                op.isDone = true;
            }
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            bool live = g.Live;
            foreach (Transform c in g.transform.children.ToList()) Kill(c.gameObject);
            foreach (Component c in g.components.ToList()) KillComponent(c, live);
            g.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
        }

        static void KillComponent(Component c) { KillComponent(c, c.gameObject.Live); }
        static void KillComponent(Component c, bool live)
        {
            if (c.destroyed) return;
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null)
            {
                routines.RemoveAll(r => r.owner == m);
                invokes.RemoveAll(i => i.owner == m);
                if (m.awake && live && m.enabled) Messages.Call(m, "OnDisable");
                if (m.awake) Messages.Call(m, "OnDestroy");
            }
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject.components.Remove(c);
        }

        /// <summary>Two enabled colliders of live objects that begin to overlap both get OnTriggerEnter.</summary>
        static void Triggers()
        {
            List<Collider> cs = new List<Collider>();
            foreach (GameObject g in objects)
                if (g.Live) foreach (Component c in g.components) { Collider k = c as Collider; if (k != null && k.enabled) cs.Add(k); }
            Bounds[] b = cs.Select(c => c.bounds).ToArray();
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<Collider, Collider>> enter = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    // Only overlapping bounds are tested, and neither isTrigger nor a Rigidbody is
                    // checked, where Unity needs both on the pair; only OnTriggerEnter is ever
                    // sent, never OnTriggerStay or OnTriggerExit.
                    if (cs[i].gameObject == cs[j].gameObject || !b[i].Intersects(b[j])) continue;
                    long key = Pair(cs[i], cs[j]);
                    now.Add(key);
                    if (!touching.Contains(key)) enter.Add(new KeyValuePair<Collider, Collider>(cs[i], cs[j]));
                }
            touching = now;
            foreach (var p in enter)
            {
                if (!p.Key.destroyed && p.Key.gameObject.Live) Messages.Send(p.Key.gameObject, "OnTriggerEnter", p.Value);
                if (!p.Value.destroyed && p.Value.gameObject.Live) Messages.Send(p.Value.gameObject, "OnTriggerEnter", p.Key);
            }
        }
        static long Pair(Collider a, Collider b)
        {
            long x = a.id, y = b.id;
            return x < y ? x << 32 | y : y << 32 | x;
        }
    }

    /// <summary>Messages found by name on the scripts, public or private, as Unity finds them.</summary>
    internal static class Messages
    {
        static Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

        static MethodInfo[] Find(Type t, string name)
        {
            string key = t.FullName + ":" + name;
            MethodInfo[] found;
            if (cache.TryGetValue(key, out found)) return found;
            List<MethodInfo> l = new List<MethodInfo>();
            for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                foreach (MethodInfo mi in x.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !l.Exists(o => o.GetBaseDefinition() == mi.GetBaseDefinition() || Same(o, mi))) l.Add(mi);
            return cache[key] = l.ToArray();
        }
        static bool Same(MethodInfo a, MethodInfo b)
        {
            return a.GetParameters().Select(p => p.ParameterType).SequenceEqual(b.GetParameters().Select(p => p.ParameterType));
        }

        static bool Fits(MethodInfo mi, object value)
        {
            ParameterInfo[] p = mi.GetParameters();
            if (p.Length == 0) return true;
            return value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value);
        }

        /// <summary>Calls the message on one script; an IEnumerator result is returned, not started.</summary>
        internal static object Invoke(MonoBehaviour m, string name, object value)
        {
            foreach (MethodInfo mi in Find(m.GetType(), name))
                if (Fits(mi, value)) return Run(m, mi, value);
            return null;
        }

        static object Run(MonoBehaviour m, MethodInfo mi, object value)
        {
            try
            {
                return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException is EngineQuit) throw e.InnerException;
                Debug.LogException(e.InnerException, m.GetType().Name + "." + mi.Name);
                return null;
            }
        }

        internal static void Call(MonoBehaviour m, string name)
        {
            object r = Invoke(m, name, null);
            if (r is IEnumerator && m.gameObject.Live) Engine.StartCoroutine(m, (IEnumerator)r, name);
        }

        /// <summary>SendMessage: every script on the object with a method of that name that fits the value.</summary>
        internal static bool Send(GameObject g, string name, object value)
        {
            bool any = false;
            foreach (Component c in g.components.ToList())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || m.destroyed) continue;
                foreach (MethodInfo mi in Find(m.GetType(), name))
                {
                    if (!Fits(mi, value)) continue;
                    any = true;
                    object r = Run(m, mi, value);
                    if (r is IEnumerator && g.Live) Engine.StartCoroutine(m, (IEnumerator)r, name);
                    break;
                }
            }
            return any;
        }
    }

    /// <summary>Thrown to unwind a frame when the host must stop (never by the scripts).</summary>
    public class EngineQuit : Exception { }
}
