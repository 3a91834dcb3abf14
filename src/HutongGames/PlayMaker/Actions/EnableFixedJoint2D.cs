/*
 * Switches the FixedJoint2D on the target object on or off when the state is entered, then
 * finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class EnableFixedJoint2D : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault target;
        /// <summary>
        /// Written straight to the joint's enabled flag; Reset sets it back to true.
        /// </summary>
        public bool enable = true;
        
        public override void OnEnter()
        {
            // A missing target or joint is skipped silently, and Finish still runs.
            GameObject go = Fsm.GetOwnerDefaultTarget(target);
            if (go != null)
            {
                FixedJoint2D joint = go.GetComponent<FixedJoint2D>();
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
