// Stand-in for UnityEngine.GameObject: components, activation, tags and layers on the plain scene of Host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_Active = true, dontDestroyOnLoad;
        /// <summary>
        /// Any int is accepted here, while Unity's layer setter rejects values outside 0 to 31.
        /// </summary>
        public int layer;
        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components) {
            this.name = name;
            Init(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Host.objects.Add(this);
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(Transform t) { Init(t); }
        void Init(Transform t) {
            transform = t;
            t.m_GameObject = this;
            components.Add(t);
        }

        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            if (m_Active == value) return;
            bool was = activeInHierarchy;
            m_Active = value;
            if (!was && activeInHierarchy) Host.Activate(this);
            else if (was && !activeInHierarchy) Host.Deactivate(this);
        }

        public Component GetComponent(Type type) {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null && !r.m_Type0.IsAbstract) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            components.Add(c);
            if (activeInHierarchy) Host.Awake(c);
            return c;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws a
        /// UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(o => !o.destroyed && o.tag == tag && o.activeInHierarchy).ToArray();
    }
}
