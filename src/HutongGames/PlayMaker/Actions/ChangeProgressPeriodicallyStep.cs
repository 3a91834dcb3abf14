/*
 * Writes step into the _ProgressPeriodicallyStep component on the target object and finishes at
 * once; a missing object or component is skipped without error.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class ChangeProgressPeriodicallyStep : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault progressor;
		[RequiredField]
		public int step;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(progressor);
			if (go != null)
			{
				var script = go.GetComponent<global::_ProgressPeriodicallyStep>();
				if (script != null)
					script.step = step;
			}
			Finish();
		}

		public override void Reset()
		{
			progressor = null;
			step = 0;
		}
	}
}
