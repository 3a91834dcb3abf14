// Stand-in for UnityEngine.Transform and RectTransform: a plain hierarchy of position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        public Vector3 position {
            get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }
        public Quaternion rotation {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// Builds the point from position, rotation and lossyScale rather than a full matrix, so
        /// under a rotated parent with non-uniform scale it can differ from Unity, which applies
        /// the whole local-to-world matrix.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p) {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(Vector3 translation, Space space) {
            if (space == Space.World) position += translation; else Translate(translation);
        }

        public Transform parent { get => m_Parent; set => SetParent(value, true); }
        public Transform root => m_Parent == null ? this : m_Parent.root;
        public void SetParent(Transform p, bool worldPositionStays) {
            if (p == m_Parent) return;
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            m_Parent?.children.Remove(this);
            m_Parent = p;
            p?.children.Add(this);
            if (worldPositionStays) {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            }
            if (!wasActive && gameObject.activeInHierarchy) Host.Activate(gameObject);
            else if (wasActive && !gameObject.activeInHierarchy) Host.Deactivate(gameObject);
        }
        public void SetParent(Transform p) => SetParent(p, true);

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetSiblingIndex(int index) {
            // A root transform is left as it is, whereas Unity also reorders root objects in the
            // scene.
            if (m_Parent == null) return;
            var list = m_Parent.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
    }

    public class RectTransform : Transform {
        [SerializeField] Vector2 m_AnchoredPosition, m_SizeDelta = new Vector2(100, 100);
        /// <summary>
        /// Stored apart from localPosition here, while in Unity setting anchoredPosition moves the
        /// transform.
        /// </summary>
        public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
    }
}
