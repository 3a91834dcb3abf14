/*
 * On a pointer press, stores the event data in an FsmPointerEventData held by an FSM object
 * variable, sends eventOnPointerDown and finishes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
    public class HandlePointerDown : FsmStateAction, IPointerDownHandler
    {
        public FsmEvent eventOnPointerDown;

        [ObjectType(typeof(FsmPointerEventData))]
        public FsmObject storePointerEventData;

        public override void OnEnter()
        {
        }

        public override void Reset()
        {
            eventOnPointerDown = null;
            storePointerEventData = null;
        }

        #region IPointerDownHandler implementation

        public void OnPointerDown(PointerEventData eventData)
        {
            if (storePointerEventData != null)
            {
                var fsmEventData = storePointerEventData.Value as FsmPointerEventData;
                // Created when the variable is empty or holds another type, then reused, so each
                // press overwrites the same holder's data.
                if (null == fsmEventData)
                {
                    fsmEventData = ScriptableObject.CreateInstance<FsmPointerEventData>();
                    storePointerEventData.Value = fsmEventData;
                }

                fsmEventData.data = eventData;
            }

            // The event is sent even when no store variable is set.
            Fsm.Event(eventOnPointerDown);

            Finish();
        }

        #endregion



    }
}
