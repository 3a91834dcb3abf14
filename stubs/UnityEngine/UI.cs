// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems, Canvas) and
// UnityEngine.Assertions: plain values, nothing is drawn. The host delivers a pointer event by calling
// the handler (e.g. button.OnPointerClick(new PointerEventData { position = p })).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine {
    public class Canvas : Behaviour {
        [field: SerializeField] public float scaleFactor { get; set; } = 1;
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI {
    public abstract class Graphic : MonoBehaviour {
        [field: SerializeField] public virtual Color color { get; set; } = Color.white;
    }

    public class Image : Graphic {
        [field: SerializeField] public Sprite sprite { get; set; }
        // The RectTransform takes the sprite's size in pixels.
        public void SetNativeSize() {
            if (sprite != null && transform is RectTransform rt) rt.sizeDelta = sprite.rect.size;
        }
    }

    public class Text : Graphic {
        [field: SerializeField] public string text { get; set; } = "";
    }

    public class Button : MonoBehaviour, IPointerClickHandler {
        [field: SerializeField] public UnityEvent onClick { get; set; } = new UnityEvent();
        [field: SerializeField] public bool interactable { get; set; } = true;
        // A click invokes onClick when the button is interactable, enabled and active.
        public void OnPointerClick(PointerEventData eventData) {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }
}

namespace UnityEngine.Assertions {
    // src only imports this namespace; nothing in it is called.
    public static class Assert { }
}
