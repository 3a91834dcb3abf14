// Stand-in for UnityEngine's 2-D physics (bodies, box and circle colliders, overlap and line queries,
// trigger and collision messages): plain, not a rebuilt engine. No gravity, no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
    }

    public abstract class Collider2D : Behaviour {
        [field: SerializeField] public bool isTrigger { get; set; }
        [field: SerializeField] public Vector2 offset { get; set; }

        public Rigidbody2D attachedRigidbody {
            get {
                for (Transform t = transform; t != null; t = t.parent) {
                    var b = t.GetComponent<Rigidbody2D>();
                    if (b != null) return b;
                }
                return null;
            }
        }

        // World shape: centre, unit axes and half sizes (a box), or a radius (a circle).
        internal abstract Shape shape { get; }
        internal bool Takes => !destroyed && enabled && gameObject.activeInHierarchy;

        // Fills results with the other colliders overlapping this one on the filter's layers.
        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results) {
            if (!Takes) return 0;
            int n = 0;
            foreach (Collider2D c in Physics2D.Colliders(contactFilter.useLayerMask ? contactFilter.layerMask.value : ~0)) {
                if (n >= results.Length) break;
                if (c != this && Shape.Overlap(shape, c.shape)) results[n++] = c;
            }
            return n;
        }

        internal Vector2 Center => transform.TransformPoint(offset);
        internal Vector2 Scale {
            get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(s.x), Mathf.Abs(s.y)); }
        }
    }

    public class BoxCollider2D : Collider2D {
        [field: SerializeField] public Vector2 size { get; set; } = Vector2.one;
        internal override Shape shape {
            get {
                Quaternion r = transform.rotation;
                Vector2 s = Scale;
                return new Shape { c = Center, u = ((Vector2)(r * Vector3.right)).normalized, v = ((Vector2)(r * Vector3.up)).normalized,
                    hx = size.x * s.x / 2, hy = size.y * s.y / 2, r = -1 };
            }
        }
    }

    public class CircleCollider2D : Collider2D {
        [field: SerializeField] public float radius { get; set; } = 0.5f;
        internal override Shape shape {
            get { Vector2 s = Scale; return Shape.Circle(Center, radius * Mathf.Max(s.x, s.y)); }
        }
    }

    /// <summary>
    /// These joints hold no settings and connect nothing, unlike Unity's FixedJoint2D and
    /// WheelJoint2D, which constrain the attached Rigidbody2D to another body or to a point in the
    /// world.
    /// </summary>
    public class FixedJoint2D : Behaviour { }
    public class WheelJoint2D : Behaviour { }

    public class Collision2D {
        public GameObject gameObject { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit2D {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
    }

    public struct ContactFilter2D {
        public bool useLayerMask;
        public LayerMask layerMask;
        public void SetLayerMask(LayerMask mask) { layerMask = mask; useLayerMask = true; }
    }

    internal struct Shape {
        public Vector2 c, u, v;
        public float hx, hy, r;    // r < 0: a box
        public static Shape Circle(Vector2 c, float r) => new Shape { c = c, u = Vector2.right, v = Vector2.up, r = r };
        bool IsCircle => r >= 0;
        Vector2 Local(Vector2 p) { Vector2 d = p - c; return new Vector2(Vector2.Dot(d, u), Vector2.Dot(d, v)); }
        float Radius(Vector2 axis) => IsCircle ? r : hx * Mathf.Abs(Vector2.Dot(u, axis)) + hy * Mathf.Abs(Vector2.Dot(v, axis));

        public bool Contains(Vector2 p) {
            Vector2 l = Local(p);
            return IsCircle ? l.sqrMagnitude <= r * r : Mathf.Abs(l.x) <= hx && Mathf.Abs(l.y) <= hy;
        }

        public static bool Overlap(Shape a, Shape b) {
            if (a.IsCircle && b.IsCircle) return (a.c - b.c).sqrMagnitude <= (a.r + b.r) * (a.r + b.r);
            if (a.IsCircle) { Shape t = a; a = b; b = t; }
            if (b.IsCircle) {
                Vector2 l = a.Local(b.c);
                var q = new Vector2(Mathf.Clamp(l.x, -a.hx, a.hx), Mathf.Clamp(l.y, -a.hy, a.hy));
                return (l - q).sqrMagnitude <= b.r * b.r;
            }
            Vector2 d = b.c - a.c;
            foreach (Vector2 axis in new[] { a.u, a.v, b.u, b.v })
                if (Mathf.Abs(Vector2.Dot(d, axis)) > a.Radius(axis) + b.Radius(axis)) return false;
            return true;
        }

        // Fraction along p0->p1 where the segment first meets the shape (0 when p0 is inside), or -1.
        public float Cast(Vector2 p0, Vector2 p1) {
            if (Contains(p0)) return 0;
            Vector2 a = Local(p0), d = Local(p1) - a;
            if (IsCircle) {
                float A = d.sqrMagnitude, B = 2 * Vector2.Dot(a, d), C = a.sqrMagnitude - r * r, disc = B * B - 4 * A * C;
                if (A == 0 || disc < 0) return -1;
                float t = (-B - Mathf.Sqrt(disc)) / (2 * A);
                return t >= 0 && t <= 1 ? t : -1;
            }
            float t0 = 0, t1 = 1;
            if (!Slab(a.x, d.x, hx, ref t0, ref t1) || !Slab(a.y, d.y, hy, ref t0, ref t1)) return -1;
            return t0;
        }
        static bool Slab(float a, float d, float h, ref float t0, ref float t1) {
            if (d == 0) return Mathf.Abs(a) <= h;
            float ta = (-h - a) / d, tb = (h - a) / d;
            if (ta > tb) { float t = ta; ta = tb; tb = t; }
            t0 = Mathf.Max(t0, ta);
            t1 = Mathf.Min(t1, tb);
            return t0 <= t1;
        }
    }

    public static class Physics2D {
        public const int DefaultRaycastLayers = ~(1 << 2);

        internal static IEnumerable<Collider2D> Colliders(int layerMask) =>
            Host.All<Collider2D>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0);

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) {
            Shape s = Shape.Circle(point, radius);
            return Colliders(layerMask).FirstOrDefault(c => Shape.Overlap(s, c.shape));
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers) {
            var hit = new RaycastHit2D();
            float best = 2;
            foreach (Collider2D c in Colliders(layerMask)) {
                float t = c.shape.Cast(start, end);
                if (t >= 0 && t < best) { best = t; hit.collider = c; hit.point = start + (end - start) * t; }
            }
            return hit;
        }

        // Contacts of the last step, by the pair's instance ids.
        sealed class Contact { public Collider2D a, b; public bool trigger; }
        static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

        internal static void Clear() => contacts.Clear();

        // One fixed step: move the bodies, then send the contact messages.
        internal static void Step(float dt) {
            foreach (Rigidbody2D body in Host.All<Rigidbody2D>().ToList()) {
                Transform t = body.transform;
                Vector2 v = body.velocity;
                t.position += new Vector3(v.x * dt, v.y * dt, 0);
                if (body.angularVelocity != 0) t.rotation = Quaternion.Euler(0, 0, body.angularVelocity * dt) * t.rotation;
            }

            var all = Colliders(~0).Select(c => (c, body: c.attachedRigidbody, shape: c.shape)).ToList();
            var now = new Dictionary<long, Contact>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++) {
                    var (a, ra, sa) = all[i];
                    var (b, rb, sb) = all[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Trigger pairs where neither collider has a Rigidbody2D are still reported
                    // here, whereas Unity sends no trigger or collision messages between two
                    // colliders that both lack a Rigidbody2D.
                    if (a.gameObject == b.gameObject || !trigger && ra == null && rb == null || ra != null && ra == rb) continue;
                    if (!Shape.Overlap(sa, sb)) continue;
                    if (a.GetInstanceID() > b.GetInstanceID()) { Collider2D t = a; a = b; b = t; }
                    long key = (long)a.GetInstanceID() << 32 | (uint)b.GetInstanceID();
                    now[key] = contacts.TryGetValue(key, out Contact old) ? old : new Contact { a = a, b = b, trigger = trigger };
                }
            Dictionary<long, Contact> before = contacts;
            contacts = now;
            foreach (var p in now) Send(p.Value, before.ContainsKey(p.Key) ? "Stay2D" : "Enter2D");
            foreach (var p in before) if (!now.ContainsKey(p.Key)) Send(p.Value, "Exit2D");
        }

        static void Send(Contact c, string phase) {
            Deliver(c.a, c.b, c.trigger, phase);
            Deliver(c.b, c.a, c.trigger, phase);
        }
        static void Deliver(Collider2D to, Collider2D other, bool trigger, string phase) {
            GameObject go = to.gameObject;
            if (go == null || !go.activeInHierarchy) return;
            if (trigger) { Host.Send(go, "OnTrigger" + phase, other); return; }
            Rigidbody2D mine = to.attachedRigidbody, theirs = other.attachedRigidbody;
            Vector2 v = (theirs != null ? theirs.velocity : Vector2.zero) - (mine != null ? mine.velocity : Vector2.zero);
            Host.Send(go, "OnCollision" + phase, new Collision2D { gameObject = other.gameObject, relativeVelocity = v });
        }
    }
}
