/*
 * Turns the owner or chosen object so its up axis points along a 2D direction while its forward
 * axis stays as it was, doing so once on entering the state and finishing immediately.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    public class UpAxisLookAt2D : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault target;

        [RequiredField]
        public FsmVector2 direction;

        public UpAxisLookAt2D() { }

        public override void OnEnter()
        {
            GameObject go = base.Fsm.GetOwnerDefaultTarget(target);
            if (go != null)
            {
                go.transform.rotation = Quaternion.LookRotation(go.transform.forward, direction.Value.normalized);
            }
            base.Finish();            
        }

        public override void Reset()
        {
            target = null;
            direction = null;
        }
    }
}
