/*
 * Copies the sorting order of the renderer on gameObject onto the renderer of the resolved target,
 * so target draws at the same order. The sorting layer is not touched.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class SyncSpriteOrder : FsmStateAction
	{
		
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmGameObject gameObject;

		public bool everyFrame = true;

		private SpriteRenderer targetSR;

		private SpriteRenderer goSR;

		public override void OnEnter()
		{
			var owner = base.Fsm.GetOwnerDefaultTarget(target);
			if (owner != null) {
				targetSR = owner.GetComponent<SpriteRenderer> ();
				goSR = gameObject.GetComponent<SpriteRenderer> ();
			}
			Sync ();
			// If either renderer is missing there is nothing to copy, so the action finishes even
			// when everyFrame is set.
			if (!everyFrame || null == targetSR || null == goSR) {
				base.Finish ();
			}
		}

		void Sync() {
			if (targetSR != null && goSR != null) {
				targetSR.sortingOrder = goSR.sortingOrder;
			}
		}

		public override void OnExit() {
		}

		public override void Reset()
		{
			target = null;
			gameObject = null;
			everyFrame = true;

			targetSR = null;
			goSR = null;
		}

		public override void OnUpdate ()
		{
			if (everyFrame) {
				Sync ();
			}
		}
	}
}
