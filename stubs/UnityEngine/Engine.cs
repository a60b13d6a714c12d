// Stand-in for the Unity engine (the host program, not rebuilt): the frame loop on game time,
// the script messages (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable,
// OnDestroy), Invoke, coroutines, Destroy at the end of the frame, Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal object waitFor;
        internal float resumeAt;
        internal bool done, endOfFrame;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Every frame sets this to exactly 0.02 seconds in this stub, while Unity's deltaTime
        /// follows the real time each frame took, scaled by timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; } = Engine.Step;
        public static float fixedDeltaTime { get; set; } = Engine.Step;
        public static float unscaledDeltaTime { get { return deltaTime; } }
        /// <summary>
        /// Stored but never read by this stub's frame loop, so it changes nothing; in Unity a
        /// timeScale of 0.5 halves how fast time and deltaTime grow.
        /// </summary>
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// Game time here, not real time; Unity counts real seconds since startup, unaffected by
        /// timeScale.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
        public static float timeSinceLevelLoad { get { return time - Engine.levelLoadTime; } }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message); }
        public static void LogFormat(string format, params object[] args) { Engine.Print(string.Format(format, args)); }
        public static void LogWarning(object message) { Engine.Print(message); }
        public static void LogError(object message) { Engine.Print("Error: " + message); }
        public static void LogException(Exception e) { Engine.Report(e, null, null); }
        /// <summary>
        /// These draw nothing in this stub; in Unity they draw lines in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
    }

    /// <summary>
    /// The player loop. Each frame is one fixed step of game time: FixedUpdate and the physics
    /// triggers, pending Starts, Update, due Invokes and coroutines, LateUpdate, end-of-frame
    /// coroutines, then the objects destroyed this frame.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static float levelLoadTime;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>Everything printed (Debug.Log) and every exception a script threw, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Runs after each frame until it answers true (scene loads).</summary>
        static readonly List<Func<bool>> afterFrame = new List<Func<bool>>();
        internal static void AfterFrameAdd(Func<bool> f) { afterFrame.Add(f); }

        /// <summary>Forgets every object, script and timer: a fresh player.</summary>
        public static void Reset()
        {
            objects.Clear(); scripts.Clear(); pendingStart.Clear(); coroutines.Clear();
            invokes.Clear(); destroyQueue.Clear(); Log.Clear(); Errors.Clear();
            Time.time = 0; Time.frameCount = 0; levelLoadTime = 0; afterFrame.Clear();
            Input.Reset(); Physics.Reset(); SceneManagement.SceneManager.Reset(); Resources.Reset();
        }

        internal static void Print(object message)
        {
            string s = message == null ? "Null" : message.ToString();
            Log.Add(s);
            Output?.Invoke(s);
        }
        internal static void Report(Exception e, MonoBehaviour where, string method)
        {
            Errors.Add(e);
            Print("Exception in " + (where == null ? "" : where.GetType().Name + "." + method) + ": " + e);
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        /// <summary>Live scene objects in hierarchy order (roots in creation order, then depth first).</summary>
        internal static IEnumerable<GameObject> Objects()
        {
            return objects.Where(o => o.transform.parent == null).ToList().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject);
        }
        internal static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null).ToList(); }
        internal static IEnumerable<Collider> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        internal static void Track(MonoBehaviour mb) { scripts.Add(mb); }

        /// <summary>Awake, then OnEnable, then a Start before the next Update.</summary>
        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
        }
        static void Enable(MonoBehaviour mb)
        {
            if (mb.enableSent) return;
            mb.enableSent = true;
            Messages.Call(mb, "OnEnable");
            if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
        }
        static void Disable(MonoBehaviour mb)
        {
            if (!mb.enableSent) return;
            mb.enableSent = false;
            Messages.Call(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (!mb.awoken) { Awaken(mb); return; }
            if (mb.enabled) Enable(mb); else Disable(mb);
        }

        /// <summary>Sends the messages a change of activeInHierarchy calls for, down the subtree.</summary>
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.isAsset || go.activeInHierarchy == wasActive) return;
            Visit(go.transform, go, !wasActive);
        }
        static void Visit(Transform t, GameObject top, bool now)
        {
            GameObject go = t.gameObject;
            if (go != top && !go.activeSelf) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (go.activeInHierarchy != now) return;
                if (!now)
                {
                    Disable(mb);
                    coroutines.RemoveAll(c => c.owner == mb && Stop(c));
                }
                else if (!mb.awoken) Awaken(mb);
                else if (mb.enabled) Enable(mb);
            }
            foreach (Transform child in t.children.ToList()) Visit(child, top, now);
        }
        static bool Stop(Coroutine c) { c.done = true; return true; }

        // ---------------------------------------------------------------- frames
        /// <summary>Runs one frame of game time.</summary>
        public static void Frame()
        {
            Time.deltaTime = Step;
            Time.time += Step;
            Time.frameCount++;
            RunStarts();
            // Runs FixedUpdate exactly once per frame, whereas Unity runs it zero or more times
            // per frame, as many fixedDeltaTime steps as fit into the elapsed time.
            Each("FixedUpdate");
            Physics.Simulate();
            RunStarts();
            Each("Update");
            RunInvokes();
            RunCoroutines(false);
            Each("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            foreach (Func<bool> f in afterFrame.ToList()) if (f()) afterFrame.Remove(f);
        }
        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / Step));
            for (int i = 0; i < frames; i++) Frame();
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour mb = pendingStart[0];
                pendingStart.RemoveAt(0);
                if (mb.destroyed || mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Messages.Call(mb, "Start");
            }
        }
        static void Each(string message)
        {
            foreach (MonoBehaviour mb in scripts.ToList())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled && Messages.Has(mb, message))
                    Messages.Call(mb, message);
        }

        // ---------------------------------------------------------------- Invoke
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            invokes.Add((mb, method, Time.time + Math.Max(time, 0), repeat));
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)mb && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            return invokes.Any(i => i.owner == (object)mb && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (inv.at > Time.time + 1e-4f || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (inv.owner.destroyed) continue;
                if (inv.repeat > 0) invokes.Add((inv.owner, inv.method, inv.at + inv.repeat, inv.repeat));
                if (inv.owner.gameObject.activeInHierarchy) Messages.Call(inv.owner, inv.method);
            }
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = mb, routine = routine, method = method };
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            coroutines.RemoveAll(c => c.owner == (object)mb && which(c) && Stop(c));
        }
        static bool Waiting(Coroutine c)
        {
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.time + 1e-4f < c.resumeAt;
                case Coroutine inner: return !inner.done;
                case AsyncOperation op: return !op.isDone;
                case IEnumerator custom: return custom.MoveNext();
                default: return false;
            }
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.endOfFrame != endOfFrame) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                if (!Waiting(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }
        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e, c.owner, c.method ?? "coroutine"); more = false; }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            if (y is IEnumerator nested && !(y is CustomYieldInstruction)) y = StartCoroutine(c.owner, nested, c.method);
            c.waitFor = y;
            c.endOfFrame = y is WaitForEndOfFrame;
            if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        // ---------------------------------------------------------------- Destroy
        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            destroyQueue.Add((obj, Time.time + t));
        }
        static void RunDestroys()
        {
            foreach (var d in destroyQueue.ToList())
            {
                if (d.at > Time.time + 1e-4f) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.isAsset) return;
                if (go.activeInHierarchy) { bool was = true; go.active = false; ActiveChanged(go, was); }
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (Component c in t.gameObject.components.ToList()) Gone(c);
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) Disable(mb);
                Gone(c);
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Transform)) obj.destroyed = true;
        }
        static void Gone(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
                scripts.Remove(mb);
                pendingStart.Remove(mb);
                CancelInvoke(mb, null);
                StopCoroutines(mb, x => true);
            }
            if (c is Collider col) Physics.Forget(col);
            c.destroyed = true;
        }

        internal static int Layer(string name)
        {
            int i = layers.IndexOf(name);
            // An unknown name is added here as a new layer with the next index, whereas Unity's
            // LayerMask.NameToLayer returns -1 for a name with no layer.
            if (i < 0) { layers.Add(name); i = layers.Count - 1; }
            return i;
        }
        internal static string LayerName(int layer) { return layer >= 0 && layer < layers.Count ? layers[layer] : ""; }
    }
}
