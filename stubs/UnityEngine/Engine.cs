// Engine stand-in: the host side. It keeps the scene's objects, runs the scripts' life cycle
// (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy), invokes, coroutines, deferred
// destruction and scene loading. A host (the example, the tests) registers scene builders and steps frames.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static int suspended;
        static string pendingScene;

        class Timer { public MonoBehaviour owner; public string method; public float at, repeat; }

        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public float resumeAt;
            public Coroutine handle, waitFor;
        }

        /// <summary>Registers the builder that creates the objects of a scene.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Destroys what is not kept, builds the scene, then wakes the new objects.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError($"Scene '{name}' couldn't be loaded."); return; }
            foreach (var go in Objects.Where(g => g.transform.parent == null && !kept.Contains(g)).ToList()) DestroyNow(go);
            Application.loadedLevelName = name;
            int first = Objects.Count;
            suspended++;
            try { build(); } finally { suspended--; }
            foreach (var go in Objects.Skip(first).ToList())
                if (!go.destroyed && go.transform.parent == null && go.activeInHierarchy) Activate(go);
        }

        internal static void RequestScene(string name) => pendingScene = name;

        /// <summary>Runs one frame of dt seconds: Start, fixed steps, Update, invokes, coroutines, then
        /// deferred destruction and scene loads.</summary>
        public static void Frame(float dt = FixedStep)
        {
            foreach (var b in Live().Where(b => !b.started).ToList())
                if (IsRunning(b)) { b.started = true; Send(b, "Start"); }
            Time.time += dt;
            // Nothing caps the catch-up: a long dt runs every fixed step it covers, whereas Unity
            // limits a frame's time to Time.maximumDeltaTime.
            while (Time.fixedTime + FixedStep <= Time.time + 1e-5f)
            {
                Time.fixedTime += FixedStep;
                Time.deltaTime = FixedStep;
                foreach (var b in Live().ToList()) if (b.started && IsRunning(b)) Send(b, "FixedUpdate");
            }
            Time.deltaTime = dt;
            foreach (var b in Live().ToList()) if (b.started && IsRunning(b)) Send(b, "Update");
            while (posted.TryDequeue(out Action action))
            {
                try { action(); } catch (Exception e) { Debug.LogException(e); }
            }
            foreach (var t in timers.ToList())
            {
                if (t.at > Time.time + 1e-5f || !timers.Contains(t)) continue;
                if (t.repeat > 0) t.at += t.repeat; else timers.Remove(t);
                if (t.owner.destroyed) timers.Remove(t); else Send(t.owner, t.method);
            }
            foreach (var r in routines.ToList()) Advance(r);
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        /// <summary>Runs frames of FixedStep for the given seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FixedStep); i < n; i++) Frame();
        }

        /// <summary>Runs an action on the main loop, after the next Update; callable from any thread. This
        /// is how the engine's services answer.</summary>
        public static void Post(Action action) => posted.Enqueue(action);

        /// <summary>Sends an application message (OnApplicationPause, OnApplicationFocus, OnApplicationQuit)
        /// to every running script.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var b in Live().ToList()) if (IsRunning(b)) Send(b, message, args);
        }

        /// <summary>Forgets every object, timer, routine and setting: a fresh start for a test.</summary>
        public static void Reset()
        {
            while (posted.TryDequeue(out _)) { }
            Objects.Clear(); kept.Clear(); destroyQueue.Clear(); timers.Clear(); routines.Clear(); scenes.Clear();
            pendingScene = null;
            Time.time = Time.fixedTime = Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            QualitySettings.SetQualityLevel(3);
            Social.Scores.Clear(); Social.Users.Clear();
            Resources.ClearCache();
            Application.loadedLevelName = string.Empty;
        }

        static IEnumerable<MonoBehaviour> Live() => Objects.SelectMany(g => g.components).OfType<MonoBehaviour>();
        static bool IsRunning(Behaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Added(Component c)
        {
            if (suspended == 0 && c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (suspended > 0) return;
            foreach (var c in go.components.ToList()) Wake(c);
            foreach (Transform child in go.transform) if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToList()) if (c is Behaviour b && b.awoken && b.enabled) Send(b, "OnDisable");
            foreach (Transform child in go.transform) if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // An asset that is neither a GameObject nor a component, such as a ScriptableObject,
            // comes back as itself, whereas Unity's Instantiate returns a copy.
            if (source == null) return original;
            suspended++;
            GameObject copy;
            try { copy = Clone(source, null); } finally { suspended--; }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) Activate(copy);
            return original is Component ? copy.components[source.components.IndexOf((Component)original)] : copy;
        }

        static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { layer = source.layer };
            if (!source.activeSelf) copy.SetActive(false);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                // Every instance field is copied as it stands, including private non-serialized
                // ones, and references into the source hierarchy still point at the source; Unity
                // copies only serialized fields and remaps such references to the clone.
                for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly || !t.IsAssignableFrom(typeof(MonoBehaviour)); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(c));
                n.gameObject = copy;
                copy.components.Add(n);
            }
            foreach (Transform child in source.transform) Clone(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Destroy(Object obj)
        {
            if ((object)obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyNow(c);
                go.transform.parent = null;
                Objects.Remove(go);
                kept.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
                if (c.awoken) Send(c, "OnDestroy");
                timers.RemoveAll(t => t.owner == c);
            }
            obj.destroyed = true;
        }

        internal static void KeepOnLoad(Object obj)
        {
            if (obj is GameObject go || (go = (obj as Component)?.gameObject) != null) kept.Add(go.transform.root.gameObject);
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float delay, float repeat) =>
            timers.Add(new Timer { owner = owner, method = method, at = Time.time + delay, repeat = repeat });

        internal static void CancelTimers(MonoBehaviour owner, string method) =>
            timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, handle = new Coroutine() };
            r.stack.Push(body);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        static void Advance(Routine r)
        {
            if (!routines.Contains(r)) return;
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { Finish(r); return; }
            if (Time.time + 1e-5f < r.resumeAt || (r.waitFor != null && !r.waitFor.done)) return;
            r.waitFor = null;
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(r); return; }
                if (!more) { r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                if (y is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
                else if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
                else if (y is Coroutine c) r.waitFor = c;
                return;
            }
            Finish(r);
        }

        static void Finish(Routine r) { r.handle.done = true; routines.Remove(r); }

        /// <summary>Calls the named method, whatever its access, on target; a method returning an
        /// IEnumerator runs as a coroutine. False when target has no such method.</summary>
        internal static bool Send(object target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            int n = m.GetParameters().Length;
            object[] pass = Enumerable.Range(0, n).Select(i => args != null && i < args.Length ? args[i] : null).ToArray();
            try
            {
                if (m.Invoke(target, pass) is IEnumerator e && target is MonoBehaviour mb) StartRoutine(mb, e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }
}
