// Stand-in for UnityEngine's renderers, sprites and materials: plain values, nothing is drawn. The
// host's part: Sprite.Create(rect, pivot, pixelsPerUnit). Visibility against Camera.main's
// orthographic view is worked out at the end of each frame (OnBecameInvisible).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Material : Object {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }
        public Material(Material source) {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0;
    }

    public class Sprite : Object {
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }     // in pixels from the rect's bottom-left
        public float pixelsPerUnit { get; private set; }
        Sprite() { }

        // pivot is normalized (0..1 of the rect), as in Unity's Sprite.Create.
        public static Sprite Create(Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
            new Sprite { rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };

        // Local bounds in world units around the pivot.
        public Bounds bounds => new Bounds(
            new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit, 0),
            new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
    }

    public class Renderer : Component {
        [field: SerializeField] public bool enabled { get; set; } = true;
        [field: SerializeField] public Material sharedMaterial { get; set; }
        [field: SerializeField] public string sortingLayerName { get; set; } = "Default";
        [field: SerializeField] public int sortingOrder { get; set; }
        bool ownMaterial;

        // The first read gives this renderer its own copy of the shared material.
        public Material material {
            get {
                if (!ownMaterial || sharedMaterial == null) {
                    sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
        }

        /// <summary>
        /// Any renderer other than a SpriteRenderer gets zero-size bounds at its position in this
        /// stub, whereas Unity's bounds enclose what the renderer actually draws.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        internal virtual bool Draws => true;

        // Renderers seen by the main camera at the end of the last frame.
        static HashSet<Renderer> visible = new HashSet<Renderer>();
        internal static void Clear() => visible.Clear();

        /// <summary>
        /// Unity tests visibility against every camera and also sends OnBecameVisible, but this
        /// stub tests only Camera.main's axis-aligned orthographic rectangle and sends only
        /// OnBecameInvisible.
        /// </summary>
        internal static void UpdateVisibility() {
            var now = new HashSet<Renderer>();
            Camera cam = Camera.main;
            if (cam != null) {
                Vector3 c = cam.transform.position;
                float h = cam.orthographicSize, w = h * cam.aspect;
                foreach (Renderer r in Host.All<Renderer>())
                    if (r.enabled && r.Draws) {
                        Bounds b = r.bounds;
                        if (b.max.x >= c.x - w && b.min.x <= c.x + w && b.max.y >= c.y - h && b.min.y <= c.y + h) now.Add(r);
                    }
            }
            List<Renderer> gone = visible.Where(r => !now.Contains(r)).ToList();
            visible = now;
            foreach (Renderer r in gone)
                if (r && r.gameObject) Host.Send(r.gameObject, "OnBecameInvisible");
        }
    }

    public class SpriteRenderer : Renderer {
        [field: SerializeField] public Sprite sprite { get; set; }
        [field: SerializeField] public Color color { get; set; } = Color.white;
        [field: SerializeField] public bool flipX { get; set; }
        [SerializeField] Vector2 m_Size;

        // The drawn size in local units: the sprite's unless set.
        public Vector2 size {
            // A size set here always changes the bounds, whereas Unity uses SpriteRenderer.size
            // only in Sliced and Tiled draw modes.
            get => m_Size != Vector2.zero || sprite == null ? m_Size : (Vector2)sprite.bounds.size;
            set => m_Size = value;
        }

        internal override bool Draws => sprite != null;

        public override Bounds bounds {
            get {
                if (sprite == null) return base.bounds;
                Vector2 s = size, p = new Vector2(sprite.pivot.x / sprite.rect.width, sprite.pivot.y / sprite.rect.height);
                float cx = s.x * (0.5f - p.x), cy = s.y * (0.5f - p.y);
                if (flipX) cx = -cx;
                Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
                for (int i = 0; i < 4; i++) {
                    Vector3 q = transform.TransformPoint(new Vector3(cx + (i % 2 - 0.5f) * s.x, cy + (i / 2 - 0.5f) * s.y, 0));
                    min = new Vector3(Mathf.Min(min.x, q.x), Mathf.Min(min.y, q.y), q.z);
                    max = new Vector3(Mathf.Max(max.x, q.x), Mathf.Max(max.y, q.y), q.z);
                }
                return new Bounds((min + max) / 2, max - min);
            }
        }
    }
}
