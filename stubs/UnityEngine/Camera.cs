// Stand-in for UnityEngine.Camera (orthographic, 2-D) and UnityEngine.Screen (sizes the host sets).
namespace UnityEngine {
    public class Camera : Behaviour {
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;

        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main {
            get {
                foreach (Camera c in Host.All<Camera>())
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        // Pixels from the bottom-left of the screen to world units.
        public Vector3 ScreenToWorldPoint(Vector3 p) {
            Vector3 c = transform.position;
            float h = orthographicSize * 2, w = h * aspect;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * w, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
        }
    }

    public static class Screen {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }
}
