/*
 * Makes the owner's SpriteRenderer show the same sprite as the target's SpriteRenderer, either
 * once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class SyncSpriteRendererSprite : FsmStateAction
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
				// Looked up on each call, so a reassigned target is followed. The sprite reference
				// is copied as is, so a target with no sprite clears the owner's.
				var targetSR = target.GetComponent<SpriteRenderer> ();
				if (targetSR != null) {
					oSpriteRenderer.sprite = targetSR.sprite;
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
