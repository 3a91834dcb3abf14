/*
 * Looks for a 2D collider within a radius of a point object on a single layer. When one is found,
 * it stores that collider's game object, sends sendEvent and logs it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class OverlapCircle2D : FsmStateAction {
		[RequiredField] public FsmOwnerDefault gameObject;
		[RequiredField] public FsmGameObject point;
		[RequiredField] public FsmFloat radius;
		/// <summary>
		/// This is a layer number, not a mask. Do turns it into a one-bit mask, so layer 8 becomes
		/// 256.
		/// </summary>
		[UIHint(UIHint.Layer)] public int layer;
        public FsmEvent sendEvent;
        [UIHint(UIHint.Variable)] public FsmGameObject storeCollider;
        public bool everyFrame;

        Transform pointTransform;
		
		public override void OnEnter () {
            var pointGameObject= point.Value;
            pointTransform= null;
            if(pointGameObject != null)
            {
                pointTransform= pointGameObject.transform;
            }

            Do();
            if(!everyFrame) Finish();
        }
		
        void Do() {
            if(pointTransform == null) return;
            // OverlapCircle returns a single collider even when several overlap. When there is
            // none, storeCollider is left as it was and no event fires.
            var collider= Physics2D.OverlapCircle(pointTransform.position, radius.Value, 1 << layer);
                
            if(collider != null) {
               storeCollider.Value= collider.gameObject;
                Fsm.Event (sendEvent);
                Debug.Log("collider.gameObject : " +collider.gameObject +". L:" +(pointTransform.position -(collider.gameObject.transform.position)).magnitude);
            }
        }

        public override void Reset() {
        }

        public override void OnUpdate () {
            Do();
        }
    }
}
