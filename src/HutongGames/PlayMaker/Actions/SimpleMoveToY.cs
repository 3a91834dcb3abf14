/*
 * Moves the resolved object up or down toward a target height at a set speed per second. Once it
 * arrives, onComplete is sent on every update while it stays there; nothing here calls Finish.
 */
using UnityEngine;
using DG.Tweening;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
	public class SimpleMoveToY : FsmStateAction
	{
		
		[RequiredField]
		public FsmOwnerDefault gameObject;
		
		[RequiredField]
		public FsmFloat destination;

		[RequiredField]
		public FsmFloat speed;
		
		public FsmEvent onComplete;

		private Transform oTranform;

		public override void OnEnter()
		{
			var owner = base.Fsm.GetOwnerDefaultTarget(gameObject);
			if (owner != null) {
				oTranform = owner.transform;			
			}
		}

		public override void Reset()
		{
			gameObject = null;
			destination = null;
			speed = null;
			onComplete = null;

			oTranform = null;
		}

		void OnComplete() {
			if (onComplete != null)
				base.Fsm.Event (onComplete);
		}

		public override void OnUpdate ()
		{
			if (oTranform != null) {
				if (Mathf.Approximately (destination.Value, oTranform.position.y)) {
					OnComplete ();
				} else {
					// MoveTowards never passes the destination, so the height lands exactly on it.
					// For example, going from 0 to 2 at speed 4 with 0.1 s frames moves 0.4 per
					// frame and arrives on the fifth.
					var val = Mathf.MoveTowards (oTranform.position.y, destination.Value, speed.Value * Time.deltaTime);
					oTranform.SetPositionY (val);
				}
			}
		}
	}
}
