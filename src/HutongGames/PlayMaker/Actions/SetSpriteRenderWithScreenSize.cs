/*
 * Resizes the owner's SpriteRenderer to the size of the main camera's orthographic view rect,
 * optionally padded, once on entering the state, then finishes.
 */
using SELDELOR;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    public class SetSpriteRenderWithScreenSize : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        public FsmFloat horizontalExtent;
        public FsmFloat verticalExtent;

        public override void OnEnter() {
            var ownerObj = Fsm.GetOwnerDefaultTarget( gameObject );
            if ( ownerObj != null ) {
                SpriteRenderer spriter = ownerObj.GetComponent<SpriteRenderer>();
                if ( spriter != null ) {
                    // Each extent is added to both sides of its axis, hence the doubling; e.g. a
                    // 10 x 6 view with horizontalExtent 0.5 gives a width of 11, and with
                    // verticalExtent left as None the height stays 6.
                    var rect = Camera.main.OrthographicViewRect();
                    Vector2 size = rect.size;
                    if ( !horizontalExtent.IsNone ) {
                        size.x += horizontalExtent.Value * 2f;
                    }
                    if ( !verticalExtent.IsNone ) {
                        size.y += verticalExtent.Value * 2f;
                    }
                    spriter.size = size;
                }
            }
            Finish();
        }

        public override void Reset() {
            gameObject = null;
            horizontalExtent = null;
            verticalExtent = null;
        }
    }
}
