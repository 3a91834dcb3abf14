/*
 * Moves the target to another object's world position plus an offset, once on entry.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Transform)]
    public class SetRelativePosition : FsmStateAction
    {
		[RequiredField]
        public FsmOwnerDefault target;

        [RequiredField]
        public FsmOwnerDefault relative;

        public FsmVector3  offset;

        public override void OnEnter()
        {
        	var go = Fsm.GetOwnerDefaultTarget(target);
            if (go != null)
            {
                var relativeTarget = Fsm.GetOwnerDefaultTarget(relative);
                if (relativeTarget != null)
                {
                    // Example: relative at (2, 0, 0) with offset (0, 1, 0) puts the target at (2,
                    // 1, 0). The offset is added in world space, so the relative object's rotation
                    // does not change it.
                    go.transform.position = relativeTarget.transform.position + offset.Value;
                }
            }
			Finish();
        }

        public override void Reset()
        {
			target = null;
			relative = null;
			offset = null;
        }
    }

}
