/*
 * Copies the full colour, alpha included, of the target's SpriteRenderer onto the owner's
 * SpriteRenderer, either once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class SyncSpriteRendererColor : FsmStateAction
	{
		
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmGameObject target;

		private SpriteRenderer oSpriteRenderer;

		public bool everyFrame = true;

		public override void OnEnter()
		{
			var owner = base.Fsm.GetOwnerDefaultTarget(gameObject);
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
				// Looked up on each call, so a reassigned target is followed. Without a renderer
				// on the target, the owner's colour stays as it is.
				var targetSR = target.GetComponent<SpriteRenderer> ();
				if (targetSR != null) {
					oSpriteRenderer.color = targetSR.color;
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
