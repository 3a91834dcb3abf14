/*
 * Assigns an FsmVector3 to the target's local scale once on entering the state and then finishes;
 * a missing target is skipped, but the action still finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    public class SetTrasformScale : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault target;

        [RequiredField]
        public FsmVector3 scale;

        public override void OnEnter() {
            GameObject ownerObj = Fsm.GetOwnerDefaultTarget( target );
            if ( ownerObj != null ) {
                ownerObj.transform.localScale = scale.Value;
            }
            Finish();
        }

        public override void Reset() {
            target = null;
            scale = null;
        }
    }
}
