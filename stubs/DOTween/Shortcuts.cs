// Stand-in for DOTween's shortcut extensions (DG.Tweening): the Transform, Material, SpriteRenderer
// and UI Text shortcuts the game calls, plus Component.DOKill.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
    public static class ShortcutExtensions {
        static float[] A(Vector3 v) => new[] { v.x, v.y, v.z };
        static Vector3 V(float[] a) => new Vector3(a[0], a[1], a[2]);
        static float[] A(Color c) => new[] { c.r, c.g, c.b, c.a };
        static Color C(float[] a) => new Color(a[0], a[1], a[2], a[3]);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => A(target.position), v => target.position = V(v), A(endValue), duration);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => new[] { target.position.x },
                v => { var p = target.position; p.x = v[0]; target.position = p; }, new[] { endValue }, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => new[] { target.position.y },
                v => { var p = target.position; p.y = v[0]; target.position = p; }, new[] { endValue }, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => A(target.localPosition), v => target.localPosition = V(v), A(endValue), duration);

        // Moves by deltas, so several blendable tweens on one transform add up.
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration) {
            var done = Vector3.zero;
            return new Tweener(target, () => new float[3], v => {
                var now = V(v);
                target.localPosition += now - done;
                done = now;
            }, A(byValue), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) {
            var t = new Tweener(target, () => A(target.eulerAngles), v => target.eulerAngles = V(v), A(endValue), duration);
            t.wrapAngles = true;
            return t;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => A(target.localScale), v => target.localScale = V(v), A(endValue), duration);

        /// <summary>
        /// Vibrato and elasticity have no defaults here, unlike DOTween's DOPunchPosition and
        /// DOPunchScale, which default them to 10 and 1.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity) {
            var t = new Tweener(target, () => A(target.localPosition), v => target.localPosition = V(v), new float[3], duration);
            t.shape = Punch(punch, duration, vibrato, elasticity);
            return t;
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity) {
            var t = new Tweener(target, () => A(target.localScale), v => target.localScale = V(v), new float[3], duration);
            t.shape = Punch(punch, duration, vibrato, elasticity);
            return t;
        }

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato,
                float randomness, bool snapping, bool fadeOut) {
            var t = new Tweener(target, () => A(target.localPosition), v => {
                if (snapping) for (int i = 0; i < 3; i++) v[i] = (float)Math.Round(v[i]);
                target.localPosition = V(v);
            }, new float[3], duration);
            t.shape = Shake(strength, duration, vibrato, randomness, fadeOut);
            return t;
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration) =>
            new Tweener(target, () => A(target.color), v => target.color = C(v), A(endValue), duration);

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            new Tweener(target, () => A(target.color), v => target.color = C(v), A(endValue), duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            new Tweener(target, () => new[] { target.color.a },
                v => { var c = target.color; c.a = v[0]; target.color = c; }, new[] { endValue }, duration);

        public static Tweener DOFade(this Text target, float endValue, float duration) =>
            new Tweener(target, () => new[] { target.color.a },
                v => { var c = target.color; c.a = v[0]; target.color = c; }, new[] { endValue }, duration);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        // Swings along punch, decaying to zero; elasticity (0..1) scales the swings past the start.
        static Func<float, float[]> Punch(Vector3 punch, float duration, int vibrato, float elasticity) {
            float el = Math.Max(0, Math.Min(1, elasticity));
            int swings = Math.Max(1, (int)Math.Round(vibrato * duration));
            return t => {
                double s = Math.Sin(Math.PI * swings * t);
                float k = (float)((s < 0 ? s * el : s) * (1 - t));
                return A(punch * k);
            };
        }

        // Random points (turning about 180 degrees +- randomness each time), zero at both ends.
        static Func<float, float[]> Shake(Vector3 s, float duration, int vibrato, float randomness, bool fadeOut) {
            Vector3[] pts = null;
            return t => {
                if (pts == null) {
                    int n = Math.Max(2, (int)Math.Round(vibrato * duration));
                    pts = new Vector3[n + 1];
                    float ang = UnityEngine.Random.Range(0f, 360f);
                    for (int k = 1; k < n; k++) {
                        ang += 180 + UnityEngine.Random.Range(-randomness, randomness);
                        double r = ang * Math.PI / 180;
                        float f = fadeOut ? 1 - (float)k / n : 1;
                        pts[k] = new Vector3((float)Math.Cos(r) * s.x, (float)Math.Sin(r) * s.y,
                            UnityEngine.Random.Range(-1f, 1f) * s.z) * f;
                    }
                }
                float p = t * (pts.Length - 1);
                int i = Math.Min((int)p, pts.Length - 2);
                return A(Vector3.Lerp(pts[i], pts[i + 1], p - i));
            };
        }
    }
}
