// Stand-in for UnityEngine's ParticleSystem: no particles, only their timing (scaled time). It emits
// for `duration` (or until stopped when `loop`), and is alive until `startLifetime` has passed after
// the emission ended. With playOnAwake it starts when its object becomes active. Host settings:
// duration, loop, startLifetime, playOnAwake.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public sealed class ParticleSystem : Component {
        [field: SerializeField] public float duration { get; set; } = 5;
        [field: SerializeField] public bool loop { get; set; } = true;
        [field: SerializeField] public float startLifetime { get; set; } = 5;
        [field: SerializeField] public bool playOnAwake { get; set; } = true;

        float emitUntil = float.NegativeInfinity, aliveUntil = float.NegativeInfinity;
        bool awake;

        public bool isEmitting { get { Wake(); return Time.time < emitUntil; } }

        public void Play(bool withChildren = true) {
            foreach (ParticleSystem p in Systems(withChildren)) p.PlaySelf();
        }
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) {
            foreach (ParticleSystem p in Systems(withChildren)) p.StopSelf(stopBehavior);
        }
        public bool IsAlive(bool withChildren = true) => Systems(withChildren).Any(p => { p.Wake(); return Time.time < p.aliveUntil; });

        void PlaySelf() {
            Wake();
            float now = Time.time;
            if (now < emitUntil) return;
            emitUntil = loop ? float.PositiveInfinity : now + duration;
            aliveUntil = emitUntil + startLifetime;
        }
        void StopSelf(ParticleSystemStopBehavior how) {
            Wake();
            float now = Time.time;
            if (emitUntil > now) {
                emitUntil = now;
                aliveUntil = Mathf.Min(aliveUntil, now + startLifetime);
            }
            if (how == ParticleSystemStopBehavior.StopEmittingAndClear) aliveUntil = Mathf.Min(aliveUntil, now);
        }

        // This system and, withChildren, those on every object below it.
        IEnumerable<ParticleSystem> Systems(bool withChildren) {
            yield return this;
            if (!withChildren) yield break;
            var stack = new Stack<Transform>();
            stack.Push(transform);
            while (stack.Count > 0) {
                Transform t = stack.Pop();
                for (int i = t.childCount - 1; i >= 0; i--) {
                    Transform c = t.GetChild(i);
                    foreach (ParticleSystem p in c.GetComponents<ParticleSystem>()) yield return p;
                    stack.Push(c);
                }
            }
        }

        // The first time it is seen active since it was inactive, it plays on awake.
        void Wake() {
            if (awake || destroyed || !gameObject.activeInHierarchy) return;
            awake = true;
            awakeSet.Add(this);
            if (playOnAwake) PlaySelf();
        }

        static readonly HashSet<ParticleSystem> awakeSet = new HashSet<ParticleSystem>();

        // End of frame: wake the active systems; those gone inactive stop and clear.
        internal static void Update() {
            var active = new HashSet<ParticleSystem>(Host.All<ParticleSystem>());
            foreach (ParticleSystem p in awakeSet.Where(p => !active.Contains(p)).ToList()) {
                awakeSet.Remove(p);
                p.awake = false;
                p.emitUntil = p.aliveUntil = float.NegativeInfinity;
            }
            foreach (ParticleSystem p in active) p.Wake();
        }
        internal static void Clear() => awakeSet.Clear();
    }
}
