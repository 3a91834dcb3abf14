/*
 * Makes the follower repeat the owner's movement: on each update the change in the owner's
 * position since the last frame is added to the follower, which keeps their offset. The action
 * never calls Finish, so it runs for as long as the state is active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    public class SimpleFollow : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmGameObject follower;
        public bool samePos = false;
        private Transform oTransform;
        private Transform fTransform;
        private Vector3 oLastPos;

        public override void OnEnter() {
            GameObject ownerObj = Fsm.GetOwnerDefaultTarget( gameObject );
            if ( ownerObj != null ) {
                oTransform = ownerObj.transform;
                fTransform = follower.Value.transform;
                oLastPos = oTransform.position;
                // With samePos the follower first jumps onto the owner, so the offset it keeps is
                // zero.
                if ( samePos ) {
                    fTransform.position = oTransform.position;
                }
            }
        }

        public override void Reset() {
            gameObject = null;
            follower = null;

            oTransform = null;
            fTransform = null;
            samePos = false;
        }

        public override void OnUpdate() {
            if ( oTransform != null && fTransform != null ) {
                var temp = oTransform.position;
                // E.g. the owner moving from x 1 to x 1.5 shifts the follower 0.5 along x,
                // wherever the follower is.
                var delta = temp - oLastPos;
                fTransform.position += delta;
                oLastPos = temp;
            }
        }
    }

}
