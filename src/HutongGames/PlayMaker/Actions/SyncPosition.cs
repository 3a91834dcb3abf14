/*
 * Places the resolved object at another object's world position plus an offset, either once or
 * every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class SyncPosition : FsmStateAction
	{
		
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmGameObject target;

		[RequiredField]
		public FsmVector3 offset;

		public bool everyFrame = true;

		private Transform oTransform;

		public override void OnEnter()
		{
			var owner = base.Fsm.GetOwnerDefaultTarget(gameObject);
			if (owner != null) {
				oTransform = owner.transform;
				Sync ();
			}
			if (!everyFrame) {
				base.Finish ();
			}
		}

		void Sync() {
			if (oTransform != null) {
				// The target transform is fetched on each call, so a target reassigned while the
				// state runs is followed. For example, a target at (1, 2, 0) with offset (0, 0.5,
				// 0) puts the owner at (1, 2.5, 0).
				var targetTransform = target.GetTransform ();
				if (targetTransform != null) {
					oTransform.position = targetTransform.position + offset.Value;
				}
			}
		}

		public override void Reset()
		{
			gameObject = null;
			target = null;

			oTransform = null;
			offset = null;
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
