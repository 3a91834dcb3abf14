// Stand-in for PlayMaker's state machine (HutongGames.PlayMaker.Fsm, FsmState, FsmTransition): a plain
// runtime of states, their actions and event transitions, driven by its PlayMakerFSM component.
using System.Collections.Generic;
using HutongGames.PlayMaker.Internal;
using UnityEngine;

namespace HutongGames.PlayMaker {
    [System.Serializable]
    public class FsmState {
        [field: SerializeField] public string Name { get; set; }
        [field: SerializeField] public FsmStateAction[] Actions { get; set; } = new FsmStateAction[0];
        [field: SerializeField] public FsmTransition[] Transitions { get; set; } = new FsmTransition[0];
    }

    [System.Serializable]
    public class FsmTransition {
        [field: SerializeField] public FsmEvent FsmEvent { get; set; }
        [field: SerializeField] public string ToState { get; set; }
    }

    [System.Serializable]
    public class Fsm {
        const int MaxLoops = 1000;

        [field: SerializeField] public string Name { get; set; } = "FSM";
        [field: SerializeField] public FsmState[] States { get; set; } = new FsmState[0];
        // Name of the first state; the first of States when unset.
        [field: SerializeField] public string StartState { get; set; }
        [field: SerializeField] public FsmVariables Variables { get; set; } = new FsmVariables();

        // Set by actions in OnPreprocess.
        public bool HandleLateUpdate { get; set; }
        public bool HandleFixedUpdate { get; set; }
        public bool HandleCollisionEnter2D { get; set; }
        public bool HandleCollisionStay2D { get; set; }
        public bool HandleCollisionExit2D { get; set; }
        public bool HandleTriggerEnter2D { get; set; }
        public bool HandleTriggerStay2D { get; set; }
        public bool HandleTriggerExit2D { get; set; }
        public bool HandleParticleCollision { get; set; }

        public bool Started { get; private set; }
        public FsmState ActiveState { get; private set; }
        public string ActiveStateName => ActiveState?.Name ?? "";

        internal PlayMakerFSM Component;
        internal GameObject Owner;
        // Counts state entries: an action's Finish() only counts for the entry it was made in.
        int entry;
        int depth;
        bool exiting;
        readonly List<KeyValuePair<FsmEvent, float>> delayed = new List<KeyValuePair<FsmEvent, float>>();

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault) {
            if (ownerDefault == null || ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner) return Owner;
            return ownerDefault.GameObject?.Value;
        }

        public void Event(string fsmEventName) => Event(FsmEvent.GetFsmEvent(fsmEventName));

        /// <summary>
        /// For GameObject, every FSM on that object gets the event and none on its children;
        /// PlayMaker's target also has choices such as sending to children or to one named FSM,
        /// which this stub lacks.
        /// </summary>
        public void Event(FsmEventTarget eventTarget, FsmEvent fsmEvent) {
            if (eventTarget == null || eventTarget.target == EventTarget.Self) {
                Event(fsmEvent);
                return;
            }
            var go = GetOwnerDefaultTarget(eventTarget.gameObject);
            if (go != null)
                foreach (var f in go.GetComponents<PlayMakerFSM>()) f.Fsm?.Event(fsmEvent);
        }

        // Switches at once along the active state's transition for this event; ignored when there is none.
        public void Event(FsmEvent fsmEvent) {
            if (fsmEvent == null || exiting) return;
            // An event sent before the Start message (e.g. right after Instantiate) starts the FSM first.
            if (!Started && Component != null && Component.enabled && Component.gameObject.activeInHierarchy) Start(Component);
            var from = ActiveState;
            if (from == null) return;
            FsmTransition transition = null;
            // Only the active state's own transitions are searched; PlayMaker also checks the
            // FSM's global transitions, which this stub has none of.
            foreach (var t in from.Transitions ?? new FsmTransition[0])
                if (t?.FsmEvent != null && t.FsmEvent.Name == fsmEvent.Name) { transition = t; break; }
            var to = transition == null ? null : FindState(transition.ToState);
            if (to == null) return;
            ExitActiveState();
            EnterState(to);
        }

        /// <summary>
        /// Returns nothing, unlike PlayMaker's DelayedEvent, which returns an object by which the
        /// pending event can be checked or cancelled.
        /// </summary>
        public void DelayedEvent(FsmEvent fsmEvent, float delay) {
            if (fsmEvent != null) delayed.Add(new KeyValuePair<FsmEvent, float>(fsmEvent, delay));
        }

        FsmState FindState(string name) {
            foreach (var s in States) if (s != null && s.Name == name) return s;
            return null;
        }

        internal bool IsCurrent(int stamp) => ActiveState != null && stamp == entry;

        internal void Start(PlayMakerFSM component) {
            if (Started) return;
            Started = true;
            Component = component;
            Owner = component.gameObject;
            States = States ?? new FsmState[0];
            Variables = Variables ?? new FsmVariables();
            foreach (var s in States) {
                s.Actions = s.Actions ?? new FsmStateAction[0];
                foreach (var a in s.Actions) {
                    a.Fsm = this;
                    FsmBinder.Bind(a, Variables);
                }
            }
            foreach (var s in States)
                foreach (var a in s.Actions) a.OnPreprocess();
            EnterStartState();
        }

        void EnterStartState() {
            var start = FindState(StartState) ?? (States.Length > 0 ? States[0] : null);
            if (start != null) EnterState(start);
        }

        void EnterState(FsmState state) {
            if (depth >= MaxLoops) {
                Debug.LogError("FSM " + Name + ": more than " + MaxLoops + " state switches at once; stopped at " + state.Name);
                return;
            }
            depth++;
            try {
                ActiveState = state;
                int stamp = ++entry;
                foreach (var a in state.Actions) a.Enter(stamp);
                foreach (var a in state.Actions) {
                    a.OnEnter();
                    if (stamp != entry) return;
                }
                CheckFinished(stamp);
            } finally {
                depth--;
            }
        }

        void ExitActiveState() {
            exiting = true;
            try {
                foreach (var a in ActiveState.Actions) a.OnExit();
            } finally {
                exiting = false;
            }
            entry++;
        }

        void CheckFinished(int stamp) {
            if (stamp != entry) return;
            foreach (var a in ActiveState.Actions) if (!a.Finished) return;
            Event(FsmEvent.Finished);
        }

        // Calls each unfinished action of the active state, stopping if one switches the state.
        internal void Run(System.Action<FsmStateAction> call) {
            var state = ActiveState;
            if (state == null) return;
            int stamp = entry;
            foreach (var a in state.Actions) {
                if (a.Finished) continue;
                call(a);
                if (stamp != entry) return;
            }
            CheckFinished(stamp);
        }

        internal void Update() {
            if (!Started) return;
            if (delayed.Count > 0) {
                float dt = Time.deltaTime;
                var due = new List<FsmEvent>();
                for (int i = 0; i < delayed.Count; i++) {
                    var d = new KeyValuePair<FsmEvent, float>(delayed[i].Key, delayed[i].Value - dt);
                    if (d.Value <= 1e-5f) {
                        due.Add(d.Key);
                        delayed.RemoveAt(i--);
                    } else delayed[i] = d;
                }
                foreach (var e in due) Event(e);
            }
            Run(a => a.OnUpdate());
        }

        // Reset on disable (as a pooled object needs): leave the state, start over on enable.
        internal void Disable() {
            // This happens on every disable with no setting to turn it off, unlike PlayMaker,
            // whose FSMs have a Reset On Disable option.
            if (ActiveState == null) return;
            ExitActiveState();
            ActiveState = null;
            delayed.Clear();
        }

        internal void Enable() {
            if (!Started || ActiveState != null) return;
            EnterStartState();
        }
    }
}
