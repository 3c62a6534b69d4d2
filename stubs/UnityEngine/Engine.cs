// Stand-in for the Unity engine's player loop: object registry, messages, frames, coroutines, destroys and scene loads, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building;
        static string pendingScene;
        static AsyncOperation pendingOperation;
        public static readonly List<string> Output = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;
        public static int FrameCount;

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed && !o.isPrefab).ToList(); } }

        public static void Log(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Clears every object, coroutine and setting, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            Output.Clear();
            Errors.Clear();
            pendingScene = null;
            QuitRequested = false;
            FrameCount = 0;
            Time.Reset();
            Input.EndFrame();
            PlayerPrefs.Reload();
            Application.loadedLevelName = string.Empty;
            AudioListener.volume = 1f;
            UnityEngine.Advertisements.Advertisement.Reset();
            Animator.Reset();
            Physics.Reset();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy && !mb.gameObject.isPrefab)
                Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void Wake(GameObject root)
        {
            if (building || root.isPrefab || !root.activeInHierarchy) return;
            foreach (GameObject go in objects.ToList())
                if (go.transform.IsChildOf(root.transform) && go.activeInHierarchy)
                {
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                        if (!mb.destroyed) Awake(mb);
                    foreach (Animator a in go.components.OfType<Animator>().Where(a => a.entryState != null)) a.Play(a.entryState);
                }
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => !o.isPrefab && o.name == name && o.activeInHierarchy);
        }

        /// <summary>Any object of that name, active first: the host's lookup for commands.</summary>
        public static GameObject FindAny(string name)
        {
            return Find(name) ?? objects.FirstOrDefault(o => !o.isPrefab && !o.destroyed && o.name == name);
        }

        /// <summary>Marks an object as an asset (a prefab): no messages, not found, only cloned.</summary>
        public static GameObject Prefab(GameObject go) { go.isPrefab = true; return go; }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject go = new GameObject(original.name + "(Clone)");
            go.active = original.active;
            go.layer = original.layer;
            go.tag = original.tag;
            go.transform.localScale = original.transform.localScale;
            go.transform.position = position;
            go.transform.rotation = rotation;
            // Only this object and its components are copied, not its child objects, unlike
            // Unity's Instantiate, which copies the whole hierarchy.
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)c.CloneObject();
                if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                go.Attach(copy);
            }
            Wake(go);
            return go;
        }

        internal static void Destroy(Object obj) { pendingDestroy.Add(obj); }

        /// <summary>
        /// Destroyed objects and components are only flagged and removed from the lists; no
        /// OnDestroy message is sent, unlike Unity.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (GameObject child in objects.Where(o => o.transform.IsChildOf(go.transform)).ToList())
                {
                    child.destroyed = true;
                    foreach (Component c in child.components) c.destroyed = true;
                    objects.Remove(child);
                }
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static MethodInfo Method(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            methodCache[key] = found;
            return found;
        }

        internal static object Invoke(object target, string name, object[] args)
        {
            MethodInfo m = Method(target.GetType(), name, args.Length);
            if (m == null) { Error(target.GetType().Name + " has no method " + name); return null; }
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Error(e.InnerException.ToString()); return null; }
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name, 0);
            if (m == null) return;
            object result = null;
            try { result = m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Error(e.InnerException.ToString()); }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        /// <summary>Calls a message with one argument on every live script of the object that has it.</summary>
        internal static void Send(GameObject go, string name, object arg, bool withArg)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                MethodInfo m = withArg ? Method(mb.GetType(), name, 1) : null;
                if (m == null) m = Method(mb.GetType(), name, 0);
                if (m == null) continue;
                object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
                try { m.Invoke(mb, args); }
                catch (TargetInvocationException e) { Error(e.InnerException.ToString()); }
            }
        }

        internal static void Error(string message)
        {
            Errors.Add(message);
            Log("error: " + message);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner };
            if (routine == null) { co.done = true; return co; }
            if (!owner.gameObject.activeInHierarchy) { Error("Coroutine couldn't be started because " + owner.name + " is inactive"); co.done = true; return co; }
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.lastFrame = FrameCount;
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Error(e.ToString()); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds - 1e-4f;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case AsyncOperation op: return op.isDone;
                case WWW w: return w.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.lastFrame == FrameCount || !Ready(co)) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static IEnumerable<MonoBehaviour> LiveScripts()
        {
            return objects.ToList().Where(o => !o.isPrefab && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        }

        /// <summary>One frame of 0.02 s unscaled time.</summary>
        public static void Frame()
        {
            FrameCount++;
            Time.Advance();
            Physics.Step();
            // Scripts get only Start and Update each frame, with no LateUpdate call as in Unity.
            foreach (MonoBehaviour mb in LiveScripts())
                if (mb.awoken && !mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in LiveScripts())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "Update");
            RunCoroutines();
            Animator.FireDue();
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                AsyncOperation op = pendingOperation;
                pendingScene = null;
                pendingOperation = null;
                LoadScene(scene);
                if (op != null) op.isDone = true;
            }
        }

        internal static void RequestScene(string name, AsyncOperation op)
        {
            pendingScene = name;
            pendingOperation = op;
        }

        /// <summary>Destroys every object not kept, runs the scene's builder, then wakes what it built.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(o => !o.kept || o.isPrefab).ToList()) DestroyNow(go);
            coroutines.RemoveAll(c => !c.owner);
            Application.loadedLevelName = name;
            Log("scene: " + name);
            building = true;
            try
            {
                // An unregistered name leaves an empty scene, because the old objects are already
                // gone, while Unity reports an error and keeps the current scene.
                if (scenes.TryGetValue(name, out Action builder)) builder();
            }
            finally { building = false; }
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && !go.isPrefab && go.activeInHierarchy)
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                        if (!mb.destroyed && go.activeInHierarchy) Awake(mb);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in LiveScripts()) Call(mb, "OnApplicationQuit");
            QuitRequested = true;
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in LiveScripts())
                if (Method(mb.GetType(), "OnApplicationPause", 1) != null) Invoke(mb, "OnApplicationPause", new object[] { paused });
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Fixed at 0.9 until the load finishes, whereas Unity's progress rises from 0 as the scene
        /// loads.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0.9f; } }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        /// <summary>
        /// A fixed 0.02 s times timeScale on every frame, unlike Unity, where it is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }

        internal static void Advance() { time += deltaTime; }
        internal static void Reset() { time = 0; timeScale = 1f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;

        /// <summary>
        /// Read from the UNITY_INTERNET variable, where "none" means offline, not from the device's
        /// network as in Unity.
        /// </summary>
        public static NetworkReachability internetReachability
        {
            get { return Environment.GetEnvironmentVariable("UNITY_INTERNET") == "none" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static void LoadLevel(string name) { Engine.RequestScene(name, null); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.RequestScene(name, op);
            return op;
        }

        public static void Quit() { Engine.Quit(); }
    }
}
