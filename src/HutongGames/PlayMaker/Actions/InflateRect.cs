/*
 * Passes a rect and an extent to RectHelper.InflateRect and stores the returned rect in an FSM
 * variable, then finishes in the same frame.
 */
using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions
{
    public class InflateRect : FsmStateAction
    {
        [RequiredField]
        public FsmRect rect;

        [RequiredField]
        public FsmFloat extent;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmRect storeRect;


        public override void OnEnter()
        {
            storeRect.Value = RectHelper.InflateRect(rect.Value, extent.Value);
            Finish();
        }

        public override void Reset()
        {
            rect = null;
            extent = null;

            storeRect = null;
        }
    }
}
