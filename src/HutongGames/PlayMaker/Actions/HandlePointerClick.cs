/*
 * Wraps pointer data in a ScriptableObject so it can live in an FSM object variable. On a click,
 * it stores that data, sends eventOnClick and finishes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Holder that lets PointerEventData, which is not a Unity object, be kept in an FsmObject.
    /// </summary>
    public class FsmPointerEventData : ScriptableObject
    {
        public PointerEventData data;
    }

    public class HandlePointerClick : FsmStateAction, IPointerClickHandler
    {
        public FsmEvent eventOnClick;

        [ObjectType(typeof(FsmPointerEventData))]
        public FsmObject storePointerEventData;

        public override void OnEnter()
        {
        }

        public override void Reset()
        {
            eventOnClick = null;
            storePointerEventData = null;
        }

        #region IPointerClickHandler implementation

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("OnPointerClick");

            if(storePointerEventData != null)
            {
                var fsmEventData = storePointerEventData.Value as FsmPointerEventData;
                // The holder is created on the first click and reused afterward, so later clicks
                // overwrite the data in the same instance.
                if (null == fsmEventData)
                {
                    fsmEventData = ScriptableObject.CreateInstance<FsmPointerEventData>();
                    storePointerEventData.Value = fsmEventData;
                }

                fsmEventData.data = eventData;
            }
           

            Fsm.Event(eventOnClick);
                
            Finish();

        }

        #endregion
    }
}
