/*
 * Stores the target's world position plus a fixed offset in an FSM Vector3, once or on every
 * update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetRelativePosition : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        public FsmVector3 offset;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmVector3 storePosition;

        public bool everyFrame;

        public override void OnEnter()
        {

            Get();

            if (!everyFrame)
                Finish();
        }

        void Get()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);

            if (go != null)
            {
                // The offset is added in world axes and is not rotated with the object, so
                // position (2, 0, 0) with offset (0, 1, 0) gives (2, 1, 0). A missing target
                // leaves the store unchanged.
                storePosition.Value = go.transform.position + offset.Value;
            }
        }

        public override void Reset()
        {
            gameObject = null;
            offset = null;
            storePosition = null;
            everyFrame = false;
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                Get();
        }
    }
}
