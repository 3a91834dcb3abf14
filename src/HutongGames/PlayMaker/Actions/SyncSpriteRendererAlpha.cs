/*
 * Copies the alpha of the target object's SpriteRenderer onto the owner's SpriteRenderer, either
 * once or every frame.
 */
using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
	public class SyncSpriteRendererAlpha : FsmStateAction
	{
		
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmGameObject target;

		private SpriteRenderer oSpriteRenderer;

		public bool everyFrame = true;

		public override void OnEnter() {
			var owner = base.Fsm.GetOwnerDefaultTarget (gameObject);
			if (owner != null) {
				oSpriteRenderer = owner.GetComponent<SpriteRenderer> ();
				Sync ();
			}
			if (!everyFrame) {
				base.Finish ();
			}
		}

		void Sync() {
			if (oSpriteRenderer != null) {
				// Only the owner's renderer is cached; the target's is looked up on each call, so
				// a reassigned target is followed. A target without a renderer leaves the alpha
				// unchanged.
				var targetSR = target.GetComponent<SpriteRenderer> ();
				if (targetSR != null) {
					oSpriteRenderer.ChangeAlpha (targetSR.color.a);
				}
			}
		}

		public override void Reset()
		{
			gameObject = null;
			target = null;
			oSpriteRenderer = null;
			everyFrame = true;
		}

		public override void OnUpdate ()
		{
			if (everyFrame) {
				Sync ();
			}
		}
	}
}
