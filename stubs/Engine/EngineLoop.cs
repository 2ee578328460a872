// Stand-in for the Unity engine's player loop: one frame loop on one thread, in real time.
// Awake/OnEnable when added, Start before the first Update, Update every frame, coroutines, Invoke,
// delayed Destroy, OnApplicationQuit; exceptions in callbacks are logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, double at)> pendingDestroy = new List<(Object, double)>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        static Thread mainThread;
        static EngineSynchronizationContext context;
        /// <summary>Counts the runs of the game in this process (Reset starts a new one); what a finished run left
        /// in flight (an await's continuation, a socket's event) is dropped, as the end of its process would drop it.</summary>
        internal static int run;

        /// <summary>Raised once a frame after Update and the coroutines (tweens hang on it).</summary>
        public static event Action OnFrame;

        /// <summary>Makes the calling thread the engine's thread and installs the frame loop's SynchronizationContext.</summary>
        public static void Init()
        {
            mainThread = Thread.CurrentThread;
            context = new EngineSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
        }
        public static bool IsMainThread { get { return Thread.CurrentThread == mainThread; } }

        /// <summary>Runs an action on the frame loop at its next frame.</summary>
        public static void Post(Action a) { posted.Enqueue(a); }

        internal static void Register(GameObject g, bool tree = false)
        {
            if (tree) { foreach (Transform t in g.transform.SelfAndDescendants(true)) if (!all.Contains(t.gameObject)) all.Add(t.gameObject); }
            else all.Add(g);
        }

        /// <summary>Every game object of the loaded scenes (active or not), in creation order.</summary>
        public static IEnumerable<GameObject> SceneObjects() { return all.Where(g => !g.destroyed && g.InScene).ToList(); }

        // ----- lifecycle -----
        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            if (!behaviours.Contains(mb)) behaviours.Add(mb);
            Message(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.isEnabledNow = true; Message(mb, "OnEnable"); }
        }

        internal static void ActiveChanged(GameObject g, bool active, bool entering = false)
        {
            foreach (Transform t in g.transform.SelfAndDescendants(!active).ToList())
            {
                if (t.gameObject != g && !active && !t.gameObject.activeSelfField) continue;
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (active)
                    {
                        if (!mb.awoken) Awaken(mb);
                        else if (mb.enabled && !mb.isEnabledNow) { mb.isEnabledNow = true; Message(mb, "OnEnable"); }
                    }
                    else if (mb.isEnabledNow)
                    {
                        mb.isEnabledNow = false;
                        mb.StopAllCoroutines();
                        Message(mb, "OnDisable");
                    }
                }
            }
        }

        /// <summary>
        /// Here, toggling enabled on a behaviour whose Awake has not yet run calls Awake at once,
        /// even on an inactive GameObject; Unity would wait until the object becomes active.
        /// </summary>
        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (!mb.awoken) { Awaken(mb); return; }
            if (enabled && !mb.isEnabledNow) { mb.isEnabledNow = true; Message(mb, "OnEnable"); }
            else if (!enabled && mb.isEnabledNow) { mb.isEnabledNow = false; Message(mb, "OnDisable"); }
        }

        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[(t, name)] = m;
            return m;
        }

        /// <summary>Calls a Unity message (Awake, Start, Update ...) if the behaviour has it; logs what it throws.</summary>
        internal static void Message(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (Exception ex) { Debug.LogException(ex); }
        }

        // ----- destroy -----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            pendingDestroy.Add((obj, Time.timeField + Math.Max(0f, t)));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.transform.parentField != null) g.transform.parentField.children.Remove(g.transform);
                DestroyTree(g);
            }
            else if (obj is Component c)
            {
                // Unity refuses to destroy a Transform and logs an error; here the whole
                // GameObject and its children are destroyed instead.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            foreach (Transform child in g.transform.children.ToList()) DestroyTree(child.gameObject);
            foreach (Component c in g.components.ToList()) DestroyComponent(c);
            g.destroyed = true;
            all.Remove(g);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.isEnabledNow) { mb.isEnabledNow = false; Message(mb, "OnDisable"); }
                mb.StopAllCoroutines();
                if (mb.awoken) Message(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ----- scenes -----
        internal static void ClearScene()
        {
            foreach (GameObject g in all.Where(x => !x.destroyed && x.transform.parentField == null && !x.isAsset && !x.dontDestroy).ToList())
                DestroyNow(g);
            pendingDestroy.RemoveAll(p => p.obj.destroyed);
        }

        // ----- the frame -----
        public static void Tick()
        {
            Time.BeginFrame();
            SceneManager.RunPendingLoad();
            while (posted.TryDequeue(out Action a)) Safe(a);
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.destroyed || !mb.isEnabledNow || mb.started) continue;
                mb.started = true;
                Message(mb, "Start");
            }
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.isEnabledNow && mb.started) Message(mb, "Update");
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed) mb.StepCoroutinesAndInvokes();
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.isEnabledNow && mb.started) Message(mb, "LateUpdate");
            Safe(() => OnFrame?.Invoke());
            GUILayout.Labels.Clear();
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.isEnabledNow && mb.started) Message(mb, "OnGUI");
            foreach (var p in pendingDestroy.Where(p => p.at <= Time.timeField).ToList())
            {
                pendingDestroy.Remove(p);
                DestroyNow(p.obj);
            }
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed) mb.StepEndOfFrame();
        }

        static void Safe(Action a)
        {
            try { a(); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (Exception ex) { Debug.LogException(ex); }
        }

        /// <summary>Runs frames in real time for the given seconds, at the game's target frame rate.</summary>
        public static void RunFor(double seconds)
        {
            double end = clock.Elapsed.TotalSeconds + seconds;
            do
            {
                double frameStart = clock.Elapsed.TotalSeconds;
                Tick();
                // With targetFrameRate unset, frames are paced at 60 per second here, while
                // Unity's default rate depends on the platform.
                int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                double sleep = 1.0 / fps - (clock.Elapsed.TotalSeconds - frameStart);
                if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(Math.Min(sleep, Math.Max(0, end - clock.Elapsed.TotalSeconds))));
            } while (clock.Elapsed.TotalSeconds < end);
        }

        /// <summary>Ends the game as the player does: OnApplicationPause(true), OnApplicationQuit, prefs saved.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit is sent. Unity then tears the objects down with OnDisable and
            // OnDestroy, which never happens here.
            foreach (MonoBehaviour mb in behaviours.ToList()) if (!mb.destroyed && mb.awoken) Message(mb, "OnApplicationQuit");
            while (posted.TryDequeue(out Action a)) Safe(a);
            PlayerPrefs.Save();
        }

        /// <summary>Sends OnApplicationPause(paused) to every behaviour, as a phone does when the game goes to the background.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in behaviours.ToList()) if (!mb.destroyed && mb.awoken) Message(mb, "OnApplicationPause", paused);
        }

        /// <summary>Forgets every object (a new run of the game in the same process, as tests start one).</summary>
        public static void Reset()
        {
            run++;
            foreach (GameObject g in all.ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            all.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            while (posted.TryDequeue(out _)) { }
            SceneManager.ResetInternal();
            Time.ResetInternal();
        }

        sealed class EngineSynchronizationContext : SynchronizationContext
        {
            readonly int ofRun = run;
            public override void Post(SendOrPostCallback d, object state) { posted.Enqueue(() => { if (ofRun == run) d(state); }); }
            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    posted.Enqueue(() => { try { if (ofRun == run) d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }
            public override SynchronizationContext CreateCopy() { return this; }
        }
    }

    public static class Time
    {
        internal static double timeField, unscaledField, lastReal = -1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale = 1f;
        /// <summary>
        /// Only stored: no FixedUpdate is ever sent here, while Unity calls it every fixedDeltaTime
        /// of game time.
        /// </summary>
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }
        public static float time { get { return (float)timeField; } }
        public static float unscaledTime { get { return (float)unscaledField; } }
        public static float realtimeSinceStartup { get { return (float)EngineLoop.clock.Elapsed.TotalSeconds; } }
        public static float timeSinceLevelLoad { get { return (float)(timeField - levelLoadTime); } }
        internal static double levelLoadTime;

        internal static void BeginFrame()
        {
            double now = EngineLoop.clock.Elapsed.TotalSeconds;
            double dt = lastReal < 0 ? 0 : Math.Min(now - lastReal, 0.333);
            lastReal = now;
            unscaledDeltaTime = (float)dt;
            deltaTime = (float)(dt * timeScale);
            timeField += dt * timeScale;
            unscaledField += dt;
            frameCount++;
        }
        internal static void ResetInternal() { lastReal = -1; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isEnabledNow;
        List<CoroutineState> coroutines = new List<CoroutineState>();
        List<InvokeState> invokes = new List<InvokeState>();
        public bool useGUILayout = true;

        internal void ResetLifecycle()
        {
            awoken = started = isEnabledNow = false;
            coroutines = new List<CoroutineState>();
            invokes = new List<InvokeState>();
        }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var c = new Coroutine(this);
            var s = new CoroutineState { routine = routine, handle = c };
            c.state = s;
            coroutines.Add(s);
            Step(s);
            return c;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineLoop.Method(GetType(), methodName);
            // If no such method exists, Method gives null and this line throws a
            // NullReferenceException, where Unity logs that the coroutine couldn't be started.
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineLoop.Method(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, new[] { value }));
        }
        public void StopCoroutine(Coroutine c) { if (c?.state != null) Stop(c.state); }
        public void StopCoroutine(IEnumerator routine) { foreach (var s in coroutines.Where(x => x.routine == routine).ToList()) Stop(s); }
        /// <summary>
        /// Matches on the routine's type name, so this also stops coroutines of that method that
        /// were started from an IEnumerator; Unity's string overload stops only those started by
        /// name.
        /// </summary>
        public void StopCoroutine(string methodName) { foreach (var s in coroutines.Where(x => x.routine.GetType().Name.Contains("<" + methodName + ">")).ToList()) Stop(s); }
        public void StopAllCoroutines() { foreach (var s in coroutines.ToList()) Stop(s); }
        void Stop(CoroutineState s) { s.done = true; coroutines.Remove(s); }

        public void Invoke(string methodName, float time) { invokes.Add(new InvokeState { method = methodName, at = Time.timeField + time, repeat = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new InvokeState { method = methodName, at = Time.timeField + time, repeat = repeatRate }); }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
        public bool IsInvoking(string methodName) { return invokes.Any(i => i.method == methodName); }

        internal void StepCoroutinesAndInvokes()
        {
            foreach (var s in coroutines.ToList())
                if (!s.done && !s.atEndOfFrame && Ready(s)) Step(s);
            if (!isEnabledNow && !awoken) return;
            foreach (var i in invokes.ToList())
            {
                if (destroyed || i.at > Time.timeField || !invokes.Contains(i)) continue;
                if (i.repeat >= 0) i.at += Math.Max(i.repeat, 0.0001); else invokes.Remove(i);
                // A method name that matches nothing is skipped silently here, where Unity logs an
                // error that the invoked method couldn't be called.
                EngineLoop.Message(this, i.method);
            }
        }
        internal void StepEndOfFrame()
        {
            foreach (var s in coroutines.ToList())
                if (!s.done && s.atEndOfFrame) { s.atEndOfFrame = false; Step(s); }
        }

        static bool Ready(CoroutineState s)
        {
            object w = s.waitingOn;
            switch (w)
            {
                case null: return true;
                case WaitForSeconds ws: return Time.timeField >= s.waitUntil;
                case WaitForSecondsRealtime wr: return Time.realtimeSinceStartup >= s.waitUntil;
                case Coroutine c: return c.state == null || c.state.done;
                case CustomYieldInstruction cy: return !cy.keepWaiting;
                case AsyncOperation ao: return ao.isDone;
                default: return true;
            }
        }

        void Step(CoroutineState s)
        {
            if (destroyed) { s.done = true; return; }
            bool more;
            try { more = s.routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); more = false; }
            if (!more) { s.done = true; coroutines.Remove(s); return; }
            object y = s.routine.Current;
            s.waitingOn = y;
            switch (y)
            {
                case WaitForSeconds ws: s.waitUntil = Time.timeField + ws.seconds; break;
                case WaitForSecondsRealtime wr: s.waitUntil = Time.realtimeSinceStartup + wr.waitTime; break;
                case WaitForEndOfFrame _: s.atEndOfFrame = true; s.waitingOn = null; break;
                case IEnumerator nested: s.waitingOn = StartCoroutine(nested); break;
            }
        }

        internal class CoroutineState
        {
            public IEnumerator routine;
            public Coroutine handle;
            public object waitingOn;
            public double waitUntil;
            public bool done, atEndOfFrame;
        }
        class InvokeState { public string method; public double at; public double repeat; }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal MonoBehaviour.CoroutineState state;
        internal Coroutine(MonoBehaviour owner) { this.owner = owner; }
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Ready falls to its default case for this type, so the coroutine resumes on the next frame
    /// rather than after Unity's next FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        readonly float until;
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
}
