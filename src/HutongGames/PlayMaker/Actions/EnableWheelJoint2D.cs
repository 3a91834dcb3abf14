/*
 * Switches the WheelJoint2D on the target object on or off when the state is entered, and finishes
 * immediately.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class EnableWheelJoint2D : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault target;
        /// <summary>
        /// Reset sets this back to true.
        /// </summary>
        public bool enable = true;

        public override void OnEnter()
        {
            // No target or no WheelJoint2D means no change, yet Finish still runs.
            GameObject go = Fsm.GetOwnerDefaultTarget(target);
            if (go != null)
            {
                WheelJoint2D joint = go.GetComponent<WheelJoint2D>();
                if (joint != null)
                {
                    joint.enabled = enable;
                }
            }

            Finish();
        }

        public override void Reset()
        {
            target = null;
            enable = true;
        }
    }
}
