/*
 * Stores the world-space offset from the owner object to targetObject, which is the target
 * position minus the owner position, and then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class PositionSubtract : FsmStateAction
	{
		public PositionSubtract()
		{
		}

		[RequiredField]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		public FsmGameObject targetObject;
		[RequiredField]
		public FsmVector3 storeResult;

		public override void OnEnter()
		{
			var o = Fsm.GetOwnerDefaultTarget(gameObject);
			var to = targetObject.Value;
			if(o != null && to != null)
			{
				// Example: owner at (1,0,0) and target at (4,2,0) give (3,2,0); if either object
				// is null, storeResult is left unchanged.
				storeResult.Value = to.transform.position - o.transform.position;
			}
			Finish();
		}

		public override void Reset()
		{
			gameObject = null;
			targetObject = null;
			storeResult = null;
		}

	}
}
