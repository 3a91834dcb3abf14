/*
 * Splits an FSM rect into separate store variables for origin, size, edges, position, size vector
 * and center, once or on every update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetRectFieldsEx : FsmStateAction
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmRect rectVariable;

        [UIHint(UIHint.Variable)]
        public FsmFloat storeX;
        [UIHint(UIHint.Variable)]
        public FsmFloat storeY;
        [UIHint(UIHint.Variable)]
        public FsmFloat storeWidth;
        [UIHint(UIHint.Variable)]
        public FsmFloat storeHeight;

        [UIHint(UIHint.Variable)]
        public FsmFloat storeMinX;
        [UIHint(UIHint.Variable)]
        public FsmFloat storeMinY;
        [UIHint(UIHint.Variable)]
        public FsmFloat storeMaxX;
        [UIHint(UIHint.Variable)]
        public FsmFloat storeMaxY;

        [UIHint(UIHint.Variable)]
        public FsmVector2 storePosition;

        [UIHint(UIHint.Variable)]
        public FsmVector2 storeSize;

        [UIHint(UIHint.Variable)]
        public FsmVector2 storeCenter;


        public bool everyFrame;


        public override void Reset()
        {
            rectVariable = null;
            storeX = null;
            storeY = null;
            storeWidth = null;
            storeHeight = null;
            everyFrame = false;

            storeMinX = null;
            storeMinY = null;
            storeMaxX = null;
            storeMaxY = null;

            storePosition = null;
            storeSize = null;
            storeCenter = null;
        }

        public override void OnEnter()
        {
            DoGetRectFields();

            if (!everyFrame)
            {

                Finish();
            }
        }

        public override void OnUpdate()
        {
            DoGetRectFields();
        }

        void DoGetRectFields()
        {
            // A rect variable set to None stops the copy, leaving every store variable as it was.
            if (rectVariable.IsNone)
            {
                return;
            }

            // x and y repeat xMin and yMin, and x plus width equals xMax.
            storeX.Value = rectVariable.Value.x;
            storeY.Value = rectVariable.Value.y;
            storeWidth.Value = rectVariable.Value.width;
            storeHeight.Value = rectVariable.Value.height;

            // Example: x 1, y 2, width 4 and height 6 give min (1, 2), max (5, 8), position (1,
            // 2), size (4, 6) and center (3, 5).
            storeMinX.Value = rectVariable.Value.xMin;
            storeMinY.Value = rectVariable.Value.yMin;
            storeMaxX.Value = rectVariable.Value.xMax;
            storeMaxY.Value = rectVariable.Value.yMax;

            // Position equals (xMin, yMin), and center is the midpoint: (xMin + xMax) / 2, and
            // likewise for y.
            storePosition.Value = rectVariable.Value.position;
            storeSize.Value = rectVariable.Value.size;
            storeCenter.Value = rectVariable.Value.center;
        }
    }
}
