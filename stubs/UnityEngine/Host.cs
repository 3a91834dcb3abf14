// Stand-in for the Unity player loop: the host's part (tests, example) builds a scene in code and steps it
// frame by frame. Plain, not a rebuilt engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static partial class Host {
        public struct Line {
            public Vector3 start, end;
            public Color color;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // Lines drawn this frame by Debug.DrawLine / DrawRay and Gizmos.DrawLine.
        public static readonly List<Line> Lines = new List<Line>();
        // Exceptions thrown by scripts (logged and swallowed, as the engine does).
        public static readonly List<Exception> Exceptions = new List<Exception>();

        static partial void PhysicsStep(float dt);
        static partial void FrameEnd();
        static partial void Cleared();

        // Runs one frame of dt seconds (unscaled).
        public static void Step(float dt) {
            Time.Advance(dt);
            Lines.Clear();
            RunStarts();
            // FixedUpdate runs exactly once per frame, whatever dt is, while Unity runs it zero or
            // more times per frame at a fixed step.
            foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate");
            PhysicsStep(Time.deltaTime);
            RunStarts();
            foreach (MonoBehaviour b in Running()) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToArray()) {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.Ready) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in Running()) Call(b, "LateUpdate");
            FrameEnd();
            DestroyPending();
        }

        // Runs frames of dt until seconds have passed.
        public static void Run(float seconds, float dt = 1f / 60) {
            for (int i = 0, n = (int)System.Math.Round(seconds / dt); i < n; i++) Step(dt);
        }

        // Clears the whole scene between runs: every object is gone, time starts again.
        public static void Clear() {
            // Marks everything destroyed without sending OnDisable or OnDestroy, which Unity sends
            // when a scene unloads.
            foreach (GameObject o in objects) {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            Lines.Clear();
            Exceptions.Clear();
            Input.held.Clear();
            Screen.width = 1080;
            Screen.height = 1920;
            Time.Reset();
            Cleared();
        }

        // Sends OnDrawGizmos, as the editor does when it draws gizmos.
        public static void DrawGizmos() {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled)) Call(b, "OnDrawGizmos");
        }

        internal static IEnumerable<T> All<T>() {
            foreach (GameObject o in objects.ToArray())
                if (!o.destroyed && o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray())
                        if (c is T t && !c.destroyed) yield return t;
        }
        static List<MonoBehaviour> Behaviours() => All<MonoBehaviour>().ToList();
        static List<MonoBehaviour> Running() => All<MonoBehaviour>().Where(b => b.started && b.enabled).ToList();

        static void RunStarts() {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
                    b.started = true;
                    Call(b, "Start");
                }
        }

        // Awake (once) and OnEnable for a component that becomes active; OnEnable only for an enabled behaviour.
        internal static void Awake(Component c) {
            if (!c.awoken) {
                c.awoken = true;
                if (c is MonoBehaviour) Call(c, "Awake");
            }
            if (c is MonoBehaviour b && b.enabled && !b.destroyed) Call(b, "OnEnable");
        }
        internal static void Activate(GameObject go) {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) if (!c.destroyed) Awake(c);
            foreach (Transform t in go.transform.children.ToArray()) Activate(t.gameObject);
        }
        internal static void Deactivate(GameObject go) {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.awoken) {
                    b.StopAllCoroutines();
                    if (b.enabled) Call(b, "OnDisable");
                }
            foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.m_Active) Deactivate(t.gameObject);
        }
        internal static void EnabledChanged(Behaviour b) {
            if (b is MonoBehaviour && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, b.enabled ? "OnEnable" : "OnDisable");
        }

        // Calls the method `message` taking these arguments on every MonoBehaviour of go.
        internal static void Send(GameObject go, string message, params object[] args) {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Call(c, message, args);
        }

        static void Call(Component c, string name, params object[] args) {
            // Matches by name and argument count only, so a collision message declared without its
            // parameter, as Unity accepts, is not called when arguments are sent.
            MethodInfo m = Find(c.GetType(), name, args.Length);
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }
        static MethodInfo Find(Type type, string name, int arity) {
            if (methods.TryGetValue((type, name, arity), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arity);
            return methods[(type, name, arity)] = found;
        }

        internal static void Report(Exception e) {
            Exceptions.Add(e);
            Debug.LogError(e);
        }

        internal static void ScheduleDestroy(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

        static void DestroyPending() {
            while (toDestroy.Count > 0) {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (o.destroyed) continue;
                if (o is GameObject go) {
                    go.transform.parent?.children.Remove(go.transform);
                    DestroyTree(go);
                } else if (o is Component c && !(c is Transform)) {
                    DestroyComponent(c);
                    c.gameObject.components.Remove(c);
                } else if (!(o is Component)) {
                    o.destroyed = true;
                }
            }
        }
        // The whole tree hears OnDisable/OnDestroy before any part of it reads as destroyed.
        static void DestroyTree(GameObject go) { DestroyTree(go, false); DestroyTree(go, true); }
        static void DestroyTree(GameObject go, bool mark) {
            foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject, mark);
            foreach (Component c in go.components.ToArray()) if (mark) c.destroyed = true; else SendDestroy(c);
            if (mark) { go.destroyed = true; objects.Remove(go); }
        }
        static void DestroyComponent(Component c) {
            SendDestroy(c);
            c.destroyed = true;
        }
        static void SendDestroy(Component c) {
            if (c is MonoBehaviour b) {
                b.StopAllCoroutines();
                if (b.awoken && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                if (b.awoken) Call(b, "OnDestroy");
            }
        }
    }

    public static class Time {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Read-only here and overwritten each frame by Advance with the scaled dt, while Unity's
        /// fixedDeltaTime is settable and stays fixed.
        /// </summary>
        public static float fixedDeltaTime { get; private set; } = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt) {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = fixedDeltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset() {
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1;
            frameCount = 0;
        }
    }
}
