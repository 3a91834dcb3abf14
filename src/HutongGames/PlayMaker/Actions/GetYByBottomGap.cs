/*
 * Computes a y coordinate a given gap above the bottom edge of a rect and stores it, once or on
 * each update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetYByBottomGap : FsmStateAction
    {
        [RequiredField]
        public FsmFloat bottomGap;

        [RequiredField]
        public FsmRect viewportRect;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmFloat storeY;

        public bool everyFrame;

        public override void OnEnter()
        {
            Do();

            if (!everyFrame)
                Finish();
        }



        void Do()
        {
            // yMin is the rect's lower y bound. Example: yMin -5 with gap 1.5 gives -3.5, and a
            // negative gap lands below the edge.
            storeY.Value = viewportRect.Value.yMin + bottomGap.Value;
        }

        public override void Reset()
        {
            bottomGap = null;
            viewportRect = null;
            everyFrame = false;
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                Do();
        }
    }
}
