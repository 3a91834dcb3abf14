/*
 * Stores the unit direction from one 2D point to another, on entry and, when everyFrame is set, on
 * each update.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetDirection2D : FsmStateAction
    {
        [RequiredField]
        public FsmVector2 start;

        [RequiredField]
        public FsmVector2 to;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmVector2 storeDir;

        public bool everyFrame;

        public override void OnEnter()
        {
            Get();

            if (!everyFrame)
                Finish();
        }

        void Get()
        {
            // Example: from (1, 1) to (4, 5) the difference (3, 4) has length 5, giving (0.6,
            // 0.8); equal points give a zero vector.
            storeDir.Value = (to.Value - start.Value).normalized;
        }

        public override void Reset()
        {
            start = null;
            to = null;
            storeDir = null;
        }

        public override void OnUpdate()
        {
            if (everyFrame)
            {
                Get();
            }
        }
    }
}
