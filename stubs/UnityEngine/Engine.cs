// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
// Engine (stand-in only) is the player loop the host drives: Engine.Frame(dt) runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs one frame of the player loop each time Engine.Frame is called: Start for behaviours not
    /// yet started, then Update, then coroutines waiting on the next frame, on seconds or on
    /// another coroutine, then due Invoke timers, then LateUpdate, then end-of-frame coroutines,
    /// then queued actions and pending destructions, and last the quit message. Sync sends Awake,
    /// OnEnable and OnDisable when an object or behaviour changes state. Send finds a method by
    /// name through reflection and caches it.
    /// </summary>
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m;
        internal IEnumerator e;
        internal string n;
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float s;
        public WaitForSeconds(float seconds) { s = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Engine
    {
        internal class Timer { internal MonoBehaviour m; internal string n; internal double t; internal float r; }
        internal static readonly List<Object> pending = new List<Object>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Action> late = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool inFrame, quitSent;
        static int eofDone;

        // One frame of the player loop.
        public static void Frame(float dt = 1 / 60f)
        {
            inFrame = true;
            Time.frameCount++;
            Time.deltaTime = Time.unscaledDeltaTime = dt;
            Time.t += dt;
            var ms = GameObject.all.ToArray().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToArray();
            foreach (var m in ms) if (m.on && !m.started) { m.started = true; if (Send(m, "Start") is IEnumerator e) Start(m, e, null); }
            // No FixedUpdate is sent in this stub, unlike Unity, which calls it on its fixed
            // physics step.
            foreach (var m in ms) if (m.on && m.started) Send(m, "Update");
            Resume(false);
            foreach (var i in invokes.ToArray())
                if (i.t <= Time.t && invokes.Contains(i))
                {
                    if (i.r < 0) invokes.Remove(i); else i.t += i.r;
                    Send(i.m, i.n, false, null, true);
                }
            foreach (var m in ms) if (m.on && m.started) Send(m, "LateUpdate");
            eofDone = Time.frameCount;
            Resume(true);
            while (late.Count > 0) { var a = late[0]; late.RemoveAt(0); a(); }
            while (pending.Count > 0) { var o = pending[0]; pending.RemoveAt(0); Object.Kill(o); }
            if (Application.quitRequested) SendQuit();
            Input.EndFrame();
            inFrame = false;
        }

        // Destroys every object and puts Time, Input, Screen and Application back to their start values.
        public static void Reset()
        {
            SendQuit();
            foreach (var g in GameObject.all.ToArray()) if (g.tr.p is null) Object.Kill(g);
            GameObject.all.Clear(); pending.Clear(); invokes.Clear(); routines.Clear(); late.Clear();
            inFrame = quitSent = false;
            eofDone = 0;
            Time.t = 0; Time.frameCount = 0; Time.deltaTime = Time.unscaledDeltaTime = 0;
            Input.Reset();
            Screen.width = 1280; Screen.height = 720;
            Application.Reset();
        }

        static void SendQuit()
        {
            if (quitSent) return;
            quitSent = true;
            foreach (var g in GameObject.all.Where(g => g.activeInHierarchy).ToArray())
                foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray()) Send(m, "OnApplicationQuit");
        }

        // Runs now outside a frame, else at the end of the current frame.
        internal static void Later(Action a) { if (inFrame) late.Add(a); else a(); }

        // Awake, OnEnable and OnDisable as the behaviour's object is (de)activated or it is (dis)abled.
        internal static void Sync(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour m) Sync(m);
            foreach (var k in g.tr.kids.ToArray()) Sync(k.go);
        }
        internal static void Sync(MonoBehaviour m)
        {
            if (m.dead) return;
            bool act = m.go.activeInHierarchy;
            if (act && !m.awoken) { m.awoken = true; Send(m, "Awake"); act = !m.dead && m.go.activeInHierarchy; }
            if (act && m.en) { if (!m.on) { m.on = true; Send(m, "OnEnable"); } }
            else
            {
                if (m.on) { m.on = false; Send(m, "OnDisable"); }
                if (!act) Stop(m, null);
            }
        }

        // Method by name, private or inherited, with that many parameters.
        internal static MethodInfo Find(Type t, string n, int args)
        {
            if (methods.TryGetValue((t, n, args), out var mi)) return mi;
            for (var b = t; b != null && mi == null; b = b.BaseType)
                mi = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == n && x.GetParameters().Length == args);
            return methods[(t, n, args)] = mi;
        }

        // Calls o.n(v) or o.n(); an exception is logged, as Unity does, and the loop goes on.
        internal static object Send(object o, string n, bool has = false, object v = null, bool must = false)
        {
            var mi = Find(o.GetType(), n, has ? 1 : 0) ?? Find(o.GetType(), n, has ? 0 : 1);
            if (mi == null)
            {
                if (must) Debug.LogError("Method " + o.GetType().Name + "." + n + " couldn't be called.");
                return null;
            }
            try { return mi.Invoke(o, mi.GetParameters().Length == 1 ? new[] { v } : null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }

        // A coroutine runs at once up to its first yield.
        internal static Coroutine Start(MonoBehaviour m, IEnumerator e, string n)
        {
            if (!m.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m = m, e = e, n = n };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.e.MoveNext(); }
            catch (Exception x) { Debug.LogError(x); more = false; }
            if (!more)
            {
                Stop(c);
                foreach (var p in routines.Where(x => x.wait == c).ToArray()) Step(p);
                return;
            }
            var w = c.e.Current;
            if (w is IEnumerator sub) w = Start(c.m, sub, null);
            c.wait = w;
            c.frame = w is WaitForEndOfFrame ? eofDone + 1 : Time.frameCount + 1;
            if (w is WaitForSeconds s) c.until = Time.t + s.s;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in routines.ToArray())
            {
                if (c.done || c.frame > Time.frameCount || (c.wait is WaitForEndOfFrame) != endOfFrame) continue;
                if (c.wait is Coroutine k && !k.done || c.wait is WaitForSeconds && Time.t < c.until) continue;
                Step(c);
            }
        }

        internal static void Stop(Coroutine c)
        {
            if (c == null) return;
            c.done = true;
            routines.Remove(c);
        }
        internal static void Stop(MonoBehaviour m, string n)
        {
            foreach (var c in routines.Where(c => c.m == m && (n == null || c.n == n)).ToArray()) Stop(c);
        }
    }
}
