/*
 * Moves a target vertically so that its y sits topMargin below the top edge of the main camera's
 * orthographic view rect, once or on every update.
 */
using SELDELOR;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    public class SetTopMargin : FsmStateAction {
        [RequiredField]
        [Tooltip("设置target的位置，使之到屏幕顶部边距为TopMargin")]
        public FsmOwnerDefault target;
        [RequiredField]
        public FsmFloat topMargin;

        public bool everyFrame;

        private Transform targetTransform;

        public override void OnEnter() {
            var ownerObj = Fsm.GetOwnerDefaultTarget( target );
            if ( ownerObj != null ) {
                targetTransform = ownerObj.transform;
                SetMargin();
            }
            if ( !everyFrame ) {
                Finish();
            }
        }

        private void SetMargin() {
            if ( targetTransform != null ) {
                // The rect is fetched on each call, so with everyFrame the target follows camera
                // movement or resizing.
                var rect = Camera.main.OrthographicViewRect();
                Vector3 targetPos = targetTransform.position;
                // Only y changes and x and z are kept; e.g. a rect yMax of 5 with topMargin 1 puts
                // the target at y 4.
                targetPos.y = rect.yMax - topMargin.Value;
                targetTransform.position = targetPos;
            }
        }

        public override void OnUpdate() {
            if ( everyFrame ) {
                SetMargin();
            }
        }

        public override void Reset() {
            target = null;
            topMargin = null;

            targetTransform = null;
            everyFrame = false;
        }
    }
}
