// Stand-in for PlayMaker's action base classes and helpers (HutongGames.PlayMaker.FsmStateAction,
// ComponentAction<T>, ActionHelpers): the hooks the game's actions override, run by Fsm.
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker {
    [System.Serializable]
    public abstract class FsmStateAction {
        int stamp;

        public Fsm Fsm { get; internal set; }
        public GameObject Owner => Fsm?.Owner;
        public bool Finished { get; private set; }

        internal void Enter(int stamp) {
            this.stamp = stamp;
            Finished = false;
        }

        // Counts only while the state entry that ran this action is still active.
        public void Finish() {
            if (Fsm != null && Fsm.IsCurrent(stamp)) Finished = true;
        }

        public virtual void Reset() { }
        public virtual void OnPreprocess() { }
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        public virtual void OnLateUpdate() { }
        public virtual void OnFixedUpdate() { }
        public virtual void OnExit() { }
        public virtual string ErrorCheck() => null;
        public virtual void DoCollisionEnter2D(Collision2D collisionInfo) { }
        public virtual void DoCollisionStay2D(Collision2D collisionInfo) { }
        public virtual void DoCollisionExit2D(Collision2D collisionInfo) { }
        public virtual void DoTriggerEnter2D(Collider2D other) { }
        public virtual void DoTriggerStay2D(Collider2D other) { }
        public virtual void DoTriggerExit2D(Collider2D other) { }
        public virtual void DoParticleCollision(GameObject other) { }

        public Coroutine StartCoroutine(IEnumerator routine) =>
            Fsm?.Component != null ? Fsm.Component.StartCoroutine(routine) : null;

        public void StopCoroutine(Coroutine routine) {
            if (routine != null && Fsm?.Component != null) Fsm.Component.StopCoroutine(routine);
        }
    }

    // An action on one component type of a target object, found again only when the object changes.
    public abstract class ComponentAction<T> : FsmStateAction where T : Component {
        protected GameObject cachedGameObject;
        protected T cachedComponent;

        /// <summary>
        /// Of PlayMaker's shortcut properties for the cached component only audio is given; others
        /// such as rigidbody, renderer and animation are absent here.
        /// </summary>
        protected AudioSource audio => cachedComponent as AudioSource;

        protected bool UpdateCache(GameObject go) {
            if (go == null) return false;
            if (cachedComponent == null || cachedGameObject != go) {
                cachedGameObject = go;
                cachedComponent = go.GetComponent<T>();
                if (cachedComponent == null) Debug.LogWarning("Missing component: " + typeof(T).Name + " on: " + go.name);
            }
            return cachedComponent != null;
        }
    }

    public static class ActionHelpers {
        // No layer picked means Unity's default raycast layers (all but Ignore Raycast).
        public static int LayerArrayToLayerMask(FsmInt[] layers, bool invert) {
            int mask = 0;
            if (layers != null)
                foreach (var l in layers) if (l != null) mask |= 1 << l.Value;
            if (invert) mask = ~mask;
            return mask == 0 ? Physics2D.DefaultRaycastLayers : mask;
        }

        public static string CheckPhysics2dSetup(GameObject go) =>
            go != null && go.GetComponent<Collider2D>() == null ? "GameObject requires a Collider2D!" : null;
    }
}

namespace HutongGames.PlayMaker.Internal {
    // Gives an action's Fsm* fields their start values: null ones become None values, named ones the
    // FSM's variable of that name (so actions share it), also inside arrays, FsmOwnerDefault and FsmEventTarget.
    internal static class FsmBinder {
        internal static void Bind(FsmStateAction action, FsmVariables vars) {
            for (var t = action.GetType(); t != null && t != typeof(object); t = t.BaseType) {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    var ft = f.FieldType;
                    if (typeof(NamedVariable).IsAssignableFrom(ft)) {
                        f.SetValue(action, Resolve((NamedVariable)f.GetValue(action), ft, f, vars));
                    } else if (ft == typeof(FsmOwnerDefault)) {
                        f.SetValue(action, BindOwner((FsmOwnerDefault)f.GetValue(action), vars));
                    } else if (ft == typeof(FsmEventTarget) && f.GetValue(action) is FsmEventTarget target) {
                        target.gameObject = BindOwner(target.gameObject, vars);
                    } else if (ft.IsArray && typeof(NamedVariable).IsAssignableFrom(ft.GetElementType())) {
                        var et = ft.GetElementType();
                        var array = (System.Array)f.GetValue(action) ?? System.Array.CreateInstance(et, 0);
                        for (int i = 0; i < array.Length; i++)
                            array.SetValue(Resolve((NamedVariable)array.GetValue(i), et, f, vars), i);
                        f.SetValue(action, array);
                    }
                }
            }
        }

        static FsmOwnerDefault BindOwner(FsmOwnerDefault od, FsmVariables vars) {
            od = od ?? new FsmOwnerDefault();
            od.GameObject = (FsmGameObject)Resolve(od.GameObject, typeof(FsmGameObject), null, vars);
            return od;
        }

        static NamedVariable Resolve(NamedVariable v, System.Type type, FieldInfo field, FsmVariables vars) {
            if (v == null) {
                v = (NamedVariable)System.Activator.CreateInstance(type);
                v.UseVariable = true;
            } else if (!string.IsNullOrEmpty(v.Name)) {
                var bound = vars.Find(v.Name, type);
                if (bound != null) return bound;
            }
            if (v is FsmEnum e && e.EnumType == null) {
                var ot = field?.GetCustomAttribute<ObjectTypeAttribute>()?.ObjectType;
                if (ot != null && ot.IsEnum) {
                    e.EnumType = ot;
                    var values = System.Enum.GetValues(ot);
                    if (values.Length > 0) e.Value = (System.Enum)values.GetValue(0);
                }
            }
            return v;
        }
    }
}
