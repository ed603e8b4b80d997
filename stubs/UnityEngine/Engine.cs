// A plain stand-in for the Unity engine, for building and running the terminal's scripts without Unity:
// the frame loop (lifecycle calls found by reflection, as Unity does), coroutines, Invoke, Destroy, scene loads and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs a frame loop over the roots' game objects in hierarchy order. Each frame advances the
    /// clocks by a fixed frame time, with game time scaled by timeScale, then starts pending
    /// scripts and calls FixedUpdate, Update, invokes, coroutines, LateUpdate and OnGUI; these are
    /// found by reflection and cached per type, name and argument count. Coroutines keep a stack of
    /// nested enumerators and resume once their wait is ready. Objects made inside Build get Awake
    /// and OnEnable only after the batch ends. Queued destroys and a pending scene load are carried
    /// out at the end of the frame.
    /// </summary>
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Readiness treats this like any other yielded value, so the coroutine resumes in the next
    /// frame's ordinary coroutine pass after Update, whereas Unity resumes it after the
    /// fixed-update step.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSecondsRealtime(float time) { until = Engine.unscaledTime + time; }
        /// <summary>
        /// Realtime here is the engine's unscaled clock, which grows by the fixed frame time each
        /// frame rather than by wall-clock time as in Unity; at 1/30 s per frame, a 0.5 s wait ends
        /// after 15 frames however long they really take.
        /// </summary>
        public override bool keepWaiting => Engine.unscaledTime < until - 1e-6;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        internal float prog;
        public bool isDone => done;
        public float progress => done ? 1 : prog;
        /// <summary>A scene load held by false waits at progress 0.9.</summary>
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() { done = true; prog = 1; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double resumeAt;
        internal bool done;
        internal int lastFrame = -1;
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.deltaTime;
        /// <summary>
        /// Returns deltaTime unsmoothed, where Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => Engine.deltaTime;
        /// <summary>
        /// Always the fixed frame time, not the measured wall-clock frame time as in Unity.
        /// </summary>
        public static float unscaledDeltaTime => Engine.frameTime;
        /// <summary>
        /// Grows by the fixed frame time per frame, not by wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => (float)Engine.unscaledTime;
        /// <summary>
        /// The frame loop does not use this value: FixedUpdate runs exactly once per frame, whereas
        /// Unity runs it zero or more times per frame at this interval.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = Math.Max(0, value); }
        public static int frameCount => Engine.frameCount;
    }

    /// <summary>The engine's state and frame loop; driven by UnityEngine.StandIn.Host.</summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        internal static int batch;
        internal static double time, unscaledTime;
        internal static float deltaTime, frameTime = 1f / 30f, timeScale = 1;
        internal static int frameCount;
        internal static bool quitRequested, quitHandled;
        internal static Action<string> sceneBuilder;
        internal static List<string> sceneNames = new List<string>();
        static (string name, SceneManagement.LoadSceneMode mode, AsyncOperation op)? pendingLoad;
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        internal static string sceneName = "";
        internal static int sceneIndex = -1;

        internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public double at; public float rate; }

        internal static void Register(GameObject g) => roots.Add(g);

        internal static List<GameObject> AllInOrder()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) Walk(r, list);
            return list;
        }
        internal static void Walk(GameObject g, List<GameObject> list)
        {
            if (g.destroyed) return;
            list.Add(g);
            foreach (var c in g.tr.children.ToArray()) Walk(c.go, list);
        }

        // ---- lifecycle ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out var mi)) return mi;
            for (var t = type; t != null && t != typeof(Component) && mi == null; t = t.BaseType)
                mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethodDefinition);
            return methods[key] = mi;
        }

        internal static object Call(MonoBehaviour m, string name)
        {
            var mi = FindMethod(m.GetType(), name, 0);
            if (mi == null) return null;
            try
            {
                var r = mi.Invoke(m, null);
                if (r is IEnumerator e && !m.destroyed) StartCoroutine(m, e, name);
                return r;
            }
            catch (TargetInvocationException x) { Debug.LogException(x.InnerException ?? x); }
            return null;
        }

        internal static bool CallByName(MonoBehaviour m, string name, object value)
        {
            var mi = (value != null ? FindMethod(m.GetType(), name, 1) : null) ?? FindMethod(m.GetType(), name, 0);
            if (mi == null) return false;
            try
            {
                var r = mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { value } : null);
                if (r is IEnumerator e) StartCoroutine(m, e, name);
            }
            catch (TargetInvocationException x) { Debug.LogException(x.InnerException ?? x); }
            return true;
        }

        /// <summary>Brings the behaviours under g (or just c) in line with their active/enabled state:
        /// Awake once when first active, OnEnable/OnDisable on changes; deactivation stops coroutines.</summary>
        internal static void Refresh(GameObject g, Component c = null)
        {
            if (batch > 0 || g == null || g.destroyed) return;
            if (c != null) { if (c is MonoBehaviour m) Sync(m); return; }
            var list = new List<GameObject>(); Walk(g, list);
            foreach (var o in list) foreach (var b in o.comps.OfType<MonoBehaviour>().ToArray()) Sync(b);
        }
        static void Sync(MonoBehaviour m)
        {
            if (m.destroyed) return;
            if (m.go.activeInHierarchy)
            {
                if (!m.awoken) { m.awoken = true; Call(m, "Awake"); if (m.destroyed || !m.go.activeInHierarchy) return; }
                if (m.enabled && !m.live) { m.live = true; Call(m, "OnEnable"); }
                else if (!m.enabled && m.live) { m.live = false; Call(m, "OnDisable"); }
            }
            else
            {
                if (m.live) { m.live = false; Call(m, "OnDisable"); }
                StopCoroutines(m, _ => true);
            }
        }

        static List<MonoBehaviour> Live() => AllInOrder().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(m => m.live).ToList();
        /// <summary>Runs the Start of every live script that has not started (as a frame does before any Update, so before
        /// the event system's input handling).</summary>
        internal static void StartPending() => Pass(null);
        static void Pass(string name)
        {
            foreach (var m in Live())
            {
                if (!m.live || m.destroyed) continue;
                if (!m.started) { m.started = true; Call(m, "Start"); if (!m.live || m.destroyed) continue; }
                if (name != null) Call(m, name);
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object o, float t) => destroyQueue.Add((o, time + t));
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            switch (o)
            {
                case GameObject g:
                    var list = new List<GameObject>(); Walk(g, list);
                    var bs = list.SelectMany(x => x.comps.OfType<MonoBehaviour>()).ToList();
                    foreach (var m in bs) if (m.live && !m.destroyed) { m.live = false; Call(m, "OnDisable"); }
                    foreach (var m in bs) Ending(m);
                    foreach (var x in list) { foreach (var c in x.comps) c.destroyed = true; x.destroyed = true; }
                    if (g.tr.parentT != null) g.tr.parentT.children.Remove(g.tr); else roots.Remove(g);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted.");
                    break;
                case Component c:
                    if (c is MonoBehaviour mb) { if (mb.live) { mb.live = false; Call(mb, "OnDisable"); } Ending(mb); }
                    c.destroyed = true; c.go?.comps.Remove(c);
                    break;
                default:
                    o.destroyed = true;
                    break;
            }
        }
        static void Ending(MonoBehaviour m)
        {
            StopCoroutines(m, _ => true);
            invokes.RemoveAll(i => i.owner == (object)m);
            if (m.awoken && !m.destroyed) { m.awoken = false; Call(m, "OnDestroy"); }
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = name, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner && !c.done && which(c)) c.done = true;
        }
        static void Step(Coroutine c)
        {
            c.lastFrame = frameCount;
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception x) { c.done = true; Debug.LogException(x); return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true; else c.wait = null;
                    return;
                }
                var y = top.Current;
                c.wait = y;
                if (y is WaitForSeconds ws) c.resumeAt = time + ws.seconds;
                else if (y is IEnumerator e && !(y is CustomYieldInstruction)) { c.stack.Push(e); continue; }
                return;
            }
        }
        static bool Ready(Coroutine c)
        {
            try
            {
                switch (c.wait)
                {
                    case WaitForSeconds _: return time >= c.resumeAt - 1e-6;
                    case Coroutine o: return o.done;
                    case CustomYieldInstruction w: return !w.keepWaiting;
                    case AsyncOperation a: return a.isDone;
                    default: return true;
                }
            }
            catch (Exception x) { c.done = true; Debug.LogException(x); return false; }
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || (c.wait is WaitForEndOfFrame) != endOfFrame) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (!endOfFrame && c.lastFrame == frameCount) continue;
                if (Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }
        internal static void AddInvoke(MonoBehaviour owner, string method, float t, float rate)
        {
            if (FindMethod(owner.GetType(), method, 0) == null) { Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called."); return; }
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = time + t, rate = rate });
        }
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (time < i.at - 1e-6 || !invokes.Contains(i)) continue;
                if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                CallByName(i.owner, i.method, null);
            }
        }

        // ---- scenes ----
        internal static void RequestLoad(string name, SceneManagement.LoadSceneMode mode, AsyncOperation op)
        {
            pendingLoad = (name, mode, op);
            if (op != null) pendingOps.Add(op);
        }
        /// <summary>Destroys every root not kept by DontDestroyOnLoad (single mode) and asks the host to build the scene.</summary>
        internal static void LoadNow(string name, SceneManagement.LoadSceneMode mode)
        {
            pendingLoad = null;
            if (mode == SceneManagement.LoadSceneMode.Single)
                foreach (var r in roots.ToArray()) if (!r.dontDestroy) DestroyNow(r);
            sceneName = name; sceneIndex = sceneNames.IndexOf(name);
            Build(() => { if (sceneBuilder != null) sceneBuilder(name); else Debug.LogWarning("No scene builder for scene '" + name + "'."); });
            var ops = pendingOps.ToArray(); pendingOps.Clear();
            foreach (var op in ops) op.Finish();
        }
        /// <summary>Creates objects without lifecycle calls, then wakes them all (as a scene load does).</summary>
        internal static void Build(Action build)
        {
            batch++;
            try { build(); }
            catch (Exception x) { Debug.LogException(x); }
            finally { batch--; }
            if (batch == 0) foreach (var r in roots.ToArray()) Refresh(r);
        }

        // ---- the frame ----
        internal static void Frame()
        {
            frameCount++;
            deltaTime = frameTime * timeScale;
            time += deltaTime; unscaledTime += frameTime;
            Input.BeginFrame();
            UI.TextInputBase.TakeKeys(Input.frameKeys, Input.Char);
            Pass(null);
            Pass("FixedUpdate");
            Pass("Update");
            RunInvokes();
            Networking.UnityWebRequest.Poll();
            RunCoroutines(false);
            DG.Tweening.DOTween.Tick(deltaTime);
            Pass("LateUpdate");
            foreach (var e in Input.GuiEvents())
            {
                Event.current = e;
                foreach (var m in Live()) if (m.live && FindMethod(m.GetType(), "OnGUI", 0) != null) Call(m, "OnGUI");
            }
            Event.current = new Event();
            RunCoroutines(true);
            foreach (var d in destroyQueue.ToArray()) if (d.at <= time + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            if (pendingLoad is var (n, mode, op))
            {
                if (op == null || op.allowSceneActivation) LoadNow(n, mode); else op.prog = 0.9f;
            }
            if (quitRequested && !quitHandled) { quitHandled = true; foreach (var m in Live()) Call(m, "OnApplicationQuit"); }
            Input.EndFrame();
        }

        internal static void Reset()
        {
            foreach (var r in roots.ToArray()) { try { DestroyNow(r); } catch (Exception x) { Debug.LogException(x); } }
            roots.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); pendingOps.Clear(); pendingLoad = null;
            batch = 0; time = unscaledTime = 0; deltaTime = 0; frameCount = 0; timeScale = 1;
            quitRequested = quitHandled = false; sceneName = ""; sceneIndex = -1;
        }
    }
}
