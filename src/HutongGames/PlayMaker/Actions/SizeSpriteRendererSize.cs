/*
 * Sets a SpriteRenderer's size from a Vector2, either once on entering or every frame when
 * everyFrame is set. In the once case Finish stops the updates.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class SizeSpriteRendererSize : FsmStateAction
	{

		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmVector2 size;

		public bool everyFrame;

		private SpriteRenderer spriteRenderer;

		public override void OnEnter() {
			var owner = base.Fsm.GetOwnerDefaultTarget(gameObject);
			if (owner != null) {
				// A missing renderer leaves the field null, and Do then changes nothing.
				spriteRenderer = owner.GetComponent<SpriteRenderer> ();
			}
			Do ();
			if (!everyFrame) {
				base.Finish ();
			}
		}

		void Do() {
			if (spriteRenderer != null) {
				spriteRenderer.size = size.Value;
			}
		}

		public override void Reset() {
			gameObject = null;
			size = null;
			everyFrame = false;
			spriteRenderer = null;
		}

		public override void OnUpdate ()
		{
			Do ();
		}
	}
}
