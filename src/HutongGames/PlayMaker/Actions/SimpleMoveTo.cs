/*
 * Moves the owner toward a fixed destination at speed units per second on each update; once it
 * arrives, it finishes and sends onComplete if one is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    public class SimpleMoveTo : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmVector3 destination;
        [RequiredField]
        public FsmFloat speed;
        //完成时抛出该事件
        public FsmEvent onComplete;

        private Transform oTranform;

        public override void OnEnter() {
            GameObject ownerObj = Fsm.GetOwnerDefaultTarget( gameObject );
            if ( ownerObj != null ) {
                oTranform = ownerObj.transform;
            }
        }

        public override void Reset() {
            gameObject = null;
            destination = null;
            speed = null;
            onComplete = null;

            oTranform = null;
        }

        private void OnComplete() {
            Finish();
            if ( onComplete != null ) {
                Fsm.Event( onComplete );
            }
        }

        public override void OnUpdate() {
            if ( oTranform != null ) {
                // Unity's Vector3 == compares approximately, and MoveTowards never overshoots, so
                // the object ends up exactly equal and this branch fires.
                if ( destination.Value == oTranform.position ) {
                    OnComplete();
                } else {
                    // The step is speed times frame time; e.g. speed 2 at 0.02 s per frame moves
                    // the object at most 0.04 units.
                    oTranform.position = Vector3.MoveTowards( oTranform.position, destination.Value, speed.Value * Time.deltaTime );
                }
            }
        }
    }

}
