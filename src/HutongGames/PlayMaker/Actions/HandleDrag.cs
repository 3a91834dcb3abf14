/*
 * Tracks a pointer drag as the offset from where it started, writing it to an FSM Vector2 and
 * setting it back to zero when that drag ends. The handler methods share startDrag and pointerID.
 * The first two record the pointer and its start position, OnDrag updates the offset only for that
 * pointer, and OnEndDrag clears it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using HutongGames.PlayMaker;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    public class HandleDrag : FsmStateAction, UnityEngine.EventSystems.IInitializePotentialDragHandler, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IEndDragHandler
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmVector2 storeDrag;

        Vector2 startDrag;
        /// <summary>
        /// -1 marks that no pointer is recorded; Reset restores it.
        /// </summary>
        int pointerID = -1;

        public override void OnEnter()
        {

        }

        public override void Reset()
        {
            storeDrag = null;
            pointerID = -1;
        }

        #region IInitializePotentialDragHandler implementation

        public void OnInitializePotentialDrag(PointerEventData eventData)
        {
            pointerID = eventData.pointerId;

            startDrag = eventData.position;
        }

        #endregion

        #region IBeginDragHandler implementation

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Recorded again when the drag begins, so the start point is where the drag actually
            // began, even if the pointer moved after the potential-drag call.
            pointerID = eventData.pointerId;

            startDrag = eventData.position;
        }

        #endregion

        #region IDragHandler implementation

        public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (eventData.pointerId == pointerID)
            {
                RefreshDrag(eventData);
            }
        }

        #endregion

        #region IEndDragHandler implementation

        public void OnEndDrag(PointerEventData eventData)
        {
            Debug.Log("OnEndDrag");

            if (eventData.pointerId == pointerID)
            {
                storeDrag.Value = Vector2.zero;
            }
        }

        void RefreshDrag(PointerEventData eventData)
        {
            // Example: start (100, 200) and current (130, 180) store (30, -20), in screen pixels.
            storeDrag.Value = eventData.position - startDrag;
        }

        #endregion
    }
}
