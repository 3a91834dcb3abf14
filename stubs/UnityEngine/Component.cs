// Stand-in for UnityEngine's Component, Behaviour, MonoBehaviour, ScriptableObject and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject m_GameObject;
        internal bool awoken, started;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
    }

    public class Behaviour : Component {
        [SerializeField] bool m_Enabled = true;
        public bool enabled {
            get => m_Enabled;
            set { if (m_Enabled != value) { m_Enabled = value; Host.EnabledChanged(this); } }
        }
        public bool isActiveAndEnabled => m_Enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Starts and runs to the first yield even when the object is inactive, while Unity logs an
        /// error and does not start the coroutine there.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(Coroutine c) { if (c != null) c.done = true; }
        public void StopAllCoroutines() {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object {
        /// <summary>
        /// Sends no Awake or OnEnable, which Unity sends to a ScriptableObject when it is created.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float waitUntil;
        Coroutine waitFor;
        int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready => !done && lastFrame < Time.frameCount && Time.time >= waitUntil && (waitFor == null || waitFor.done);

        // Runs the routine up to its next yield; nested routines run in place.
        internal void Step() {
            lastFrame = Time.frameCount;
            waitFor = null;
            waitUntil = 0;
            while (!done && stack.Count > 0) {
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Host.Report(ex); done = true; break; }
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                else waitFor = y as Coroutine;
                return;
            }
            done = true;
        }
    }
}
