// Stand-in for DOTween's tween engine (DG.Tweening): a small working replacement, not the real
// library. Tweens run over frames, stepped by a component put into the scene on first use.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening {
    public class Tween {
        internal object target;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal UpdateType updateType;
        internal bool relative, speedBased, ignoreTimeScale, autoKill = true, started, completed, killed;
        internal TweenCallback onComplete;
        internal float duration, time;

        public void Kill(bool complete = false) {
            if (killed) return;
            if (complete && loops >= 0 && !completed && !TargetGone()) {
                if (!started) Startup();
                time = float.PositiveInfinity;
                Apply();
            }
            killed = true;
        }

        public void Restart() {
            if (killed) return;
            time = 0;
            completed = false;
            if (started) Apply();
        }

        internal bool TargetGone() => target is UnityEngine.Object o && o == null;

        internal void Step(float dt) {
            if (killed || completed) return;
            if (TargetGone()) { killed = true; return; }
            if (!started) Startup();
            time += dt;
            Apply();
        }

        internal virtual void Startup() { started = true; }
        internal virtual void Set(int loop, float t) { }

        void Apply() {
            int n = loops < 0 ? -1 : Math.Max(1, loops);
            float d = duration;
            bool done = n > 0 && time >= d * n;
            if (done) Set(n - 1, 1);
            else if (d <= 0) Set(0, 1);
            else {
                int i = (int)(time / d);
                Set(i, Math.Min(1, time / d - i));
            }
            if (!done) return;
            completed = true;
            if (autoKill) killed = true;
            try { onComplete?.Invoke(); } catch (Exception e) { Host.Report(e); } // DOTween logs callback errors too
        }
    }

    public class Tweener : Tween {
        readonly Func<float[]> get;
        readonly Action<float[]> set;
        float[] endArg, start, end, change;
        readonly float durationArg;
        internal bool wrapAngles;
        internal Func<float, float[]> shape; // punch / shake: offset from the start at time t

        internal Tweener(object target, Func<float[]> get, Action<float[]> set, float[] end, float duration) {
            this.target = target; this.get = get; this.set = set;
            endArg = end; durationArg = duration;
            DOTween.Add(this);
        }

        internal override void Startup() {
            base.Startup();
            start = get();
            Aim();
        }

        void Aim() {
            int n = start.Length;
            end = new float[n]; change = new float[n];
            double dist = 0;
            for (int i = 0; i < n; i++) {
                float c = shape != null ? 0 : relative ? endArg[i] : endArg[i] - start[i];
                if (wrapAngles && !relative) c = (float)(c - 360 * Math.Round(c / 360));
                change[i] = c; end[i] = relative || wrapAngles ? start[i] + c : endArg[i];
                if (shape != null) end[i] = start[i];
                dist += c * c;
            }
            duration = !speedBased ? durationArg : durationArg > 0 ? (float)(Math.Sqrt(dist) / durationArg) : 0;
        }

        internal override void Set(int loop, float t) {
            var v = new float[start.Length];
            if (shape != null) {
                var o = shape(t);
                for (int i = 0; i < v.Length; i++) v[i] = start[i] + o[i];
            } else {
                if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
                float e = Easing.Eval(ease, t), k = loopType == LoopType.Incremental ? loop : 0;
                for (int i = 0; i < v.Length; i++) v[i] = e == 1 && k == 0 ? end[i] : start[i] + change[i] * (k + e);
            }
            set(v);
        }

        public Tweener ChangeEndValue(object newEndValue, bool snapStartValue) {
            if (killed) return this;
            endArg = DOTween.Values(newEndValue, endArg.Length);
            if (started) {
                if (snapStartValue) start = get();
                Aim();
            }
            Restart();
            return this;
        }
    }

    public static class DOTween {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) {
            float cur = startValue;
            return new Tweener(null, () => new[] { cur }, v => { cur = v[0]; setter(cur); }, new[] { endValue }, duration);
        }

        internal static void Add(Tween t) {
            if (driver == null) {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Run(UpdateType type, float dt, float unscaledDt) {
            int n = tweens.Count;
            for (int i = 0; i < n && i < tweens.Count; i++) {
                var t = tweens[i];
                if (t.updateType == type) t.Step(t.ignoreTimeScale ? unscaledDt : dt);
            }
            tweens.RemoveAll(t => t.killed);
        }

        internal static void Dropped(DOTweenComponent c) {
            if (ReferenceEquals(c, driver)) { tweens.Clear(); driver = null; }
        }

        internal static int Kill(object target, bool complete) {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (ReferenceEquals(t.target, target) && !t.killed) { t.Kill(complete); n++; }
            return n;
        }

        internal static float[] Values(object v, int n) {
            float[] a;
            if (v is Vector3 p) a = new[] { p.x, p.y, p.z };
            else if (v is Vector2 q) a = new[] { q.x, q.y };
            else if (v is Color c) a = new[] { c.r, c.g, c.b, c.a };
            else a = new[] { Convert.ToSingle(v) };
            Array.Resize(ref a, n);
            return a;
        }
    }

    /// <summary>
    /// These setters make no null check. A null tween throws a NullReferenceException here, whereas
    /// DOTween's setting extensions return it unchanged.
    /// </summary>
    public static class TweenSettingsExtensions {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween {
            if (!t.started) { t.loops = loops; t.loopType = loopType; }
            return t;
        }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween {
            if (!t.started) t.relative = isRelative;
            return t;
        }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween {
            if (!t.started) t.speedBased = isSpeedBased;
            return t;
        }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween {
            t.ignoreTimeScale = isIndependentUpdate; return t;
        }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween {
            t.updateType = updateType; t.ignoreTimeScale = isIndependentUpdate; return t;
        }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween {
            t.autoKill = autoKillOnCompletion; return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    static class Easing {
        const double C1 = 1.70158;

        internal static float Eval(Ease e, float t) {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            if (e == Ease.Linear) return t;
            if (e < Ease.InSine || e > Ease.InOutBounce) e = Ease.OutQuad; // Unset as the default ease
            int f = (e - Ease.InSine) / 3, kind = (e - Ease.InSine) % 3;
            double r = kind == 0 ? In(f, t) : kind == 1 ? 1 - In(f, 1 - t)
                : t < 0.5 ? In(f, 2 * t) / 2 : 1 - In(f, 2 - 2 * t) / 2;
            return (float)r;
        }

        // The "in" curve of each family: Sine, Quad, Cubic, Quart, Quint, Expo, Circ, Elastic, Back, Bounce.
        static double In(int f, double t) {
            switch (f) {
                case 0: return 1 - Math.Cos(t * Math.PI / 2);
                case 5: return t <= 0 ? 0 : Math.Pow(2, 10 * t - 10);
                case 6: return 1 - Math.Sqrt(1 - t * t);
                case 7: return t <= 0 || t >= 1 ? t : -Math.Pow(2, 10 * t - 10) * Math.Sin((10 * t - 10.75) * 2 * Math.PI / 3);
                case 8: return (C1 + 1) * t * t * t - C1 * t * t;
                case 9: return 1 - OutBounce(1 - t);
                default: return Math.Pow(t, f + 1);
            }
        }

        static double OutBounce(double x) {
            const double n = 7.5625, d = 2.75;
            if (x < 1 / d) return n * x * x;
            if (x < 2 / d) { x -= 1.5 / d; return n * x * x + 0.75; }
            if (x < 2.5 / d) { x -= 2.25 / d; return n * x * x + 0.9375; }
            x -= 2.625 / d; return n * x * x + 0.984375;
        }
    }
}

namespace DG.Tweening.Core {
    public class DOTweenComponent : MonoBehaviour {
        void Update() => DOTween.Run(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
        void LateUpdate() => DOTween.Run(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime);
        void FixedUpdate() => DOTween.Run(UpdateType.Fixed, Time.fixedDeltaTime, Time.unscaledDeltaTime);
        void OnDestroy() => DOTween.Dropped(this);
    }
}
