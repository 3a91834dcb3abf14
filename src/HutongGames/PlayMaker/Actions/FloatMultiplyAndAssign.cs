/*
 * Stores the product of two float values, once on entry or on every update when everyFrame is set.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class FloatMultiplyAndAssign : FsmStateAction
    {
        [RequiredField]
        public FsmFloat floatVariable;

        [RequiredField]
        public FsmFloat multiplyBy;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmFloat storeResult;

        public bool everyFrame;

        public override void OnEnter()
        {
            Multiply();

            if (!everyFrame)
            {
                Finish();
            }
        }


        void Multiply()
        {
            // Example: 2.5 times 4 stores 10. If storeResult is the same variable as
            // floatVariable, every-frame runs compound: 2 times 1.1 gives 2.2, then 2.42.
            storeResult.Value = floatVariable.Value * multiplyBy.Value;
        }

        public override void Reset()
        {
            floatVariable = null;
            multiplyBy = null;
            storeResult = null;
            everyFrame = false;
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                Multiply();
        }
    }
}
