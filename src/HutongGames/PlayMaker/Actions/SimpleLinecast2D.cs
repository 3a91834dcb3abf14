/*
 * Casts a 2D line from the owner to another object and stores whether it hit a collider and where.
 * It casts once on entering, then optionally every Update or every LateUpdate. The transforms are
 * cached in OnEnter and reused by each later Cast.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
    public class SimpleLinecast2D : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault fromGameObject;
        [RequiredField]
        public FsmGameObject toGameObject;
        [UIHint( UIHint.Variable )]
        public FsmBool storeDidHit;
        [UIHint( UIHint.Variable )]
        public FsmVector2 storeHitPoint;
        [UIHint( UIHint.Layer )]
        [Tooltip( "Pick only from these layers." )]
        public FsmInt[] layerMask;
        public FsmBool invertMask;
        public bool everyFrame;
        public bool lateUpdate;

        /// <summary>
        /// Cast does nothing while either of these is null.
        /// </summary>
        Transform fromTrans;
        Transform toTrans;

        public override void OnEnter() {
            var fromObj = Fsm.GetOwnerDefaultTarget( fromGameObject );
            if ( fromObj != null ) {
                fromTrans = fromObj.transform;
            }

            var toObj = toGameObject.Value;
            if ( toObj != null ) {
                toTrans = toObj.transform;
            }

            Cast();

            if ( !everyFrame ) {
                Finish();
            }
        }

        void Cast() {
            if ( fromTrans != null && toTrans != null ) {
                var from = fromTrans.position;
                var to = toTrans.position;

                // The layer list is turned into a bitmask on every cast, with invertMask passed to
                // the conversion to invert the selection.
                RaycastHit2D hitInfo = Physics2D.Linecast( from, to, ActionHelpers
                    .LayerArrayToLayerMask( layerMask, invertMask.Value ) );

                storeDidHit.Value = hitInfo.collider != null;

                // storeHitPoint is written only on a hit, so after a miss it still holds the
                // previous hit point.
                if ( storeDidHit.Value ) {
                    storeHitPoint.Value = hitInfo.point;
                }
            }
        }

        /// <summary>
        /// Setting HandleLateUpdate during preprocessing, before the state runs, is what lets the
        /// FSM call OnLateUpdate.
        /// </summary>
        public override void OnPreprocess() {
            if ( lateUpdate ) {
                Fsm.HandleLateUpdate = true;
            }
        }

        public override void Reset() {
            fromGameObject = null;
            toGameObject = null;
            storeDidHit = null;
            storeHitPoint = null;

            layerMask = null;
            invertMask = null;


            fromTrans = null;
            toTrans = null;
        }

        public override void OnUpdate() {
            // With lateUpdate the per-frame cast moves to OnLateUpdate, so both methods never cast
            // in the same frame.
            if ( everyFrame && !lateUpdate ) {
                Cast();
            }
        }

        public override void OnLateUpdate() {
            if ( lateUpdate ) {
                Cast();
                if ( !everyFrame ) {
                    Finish();
                }
            }
        }
    }
}
