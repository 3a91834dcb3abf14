/*
 * Copies four ints (min, max, progress and step) into the From, To, Progress and StepSize members
 * of a _Progressor component on the target. It does this once on entry and, with everyFrame set,
 * on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GameObject)]
	[Tooltip("")]
	public class SetProgessorInt : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault goProgressor;

		[RequiredField]
		public FsmInt min;

		[RequiredField]
		public FsmInt max;
		
		[RequiredField]
		public FsmInt progress;

		[RequiredField]
		public FsmInt step;

        public bool everyFrame;

		_Progressor progressor;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(goProgressor);
			if (go != null)
			{
				// Cached for later updates; null when the target lacks the component, which makes
				// Set do nothing.
				progressor = go.GetComponent<_Progressor>();
			}

			Set();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		void Set()
		{
			if (progressor != null)
			{
				progressor.From = min.Value;
				progressor.To = max.Value;
				progressor.Progress = progress.Value;
				progressor.StepSize = step.Value;
			}
		}

		public override void Reset()
		{
			goProgressor = null;
			min = null;
			max = null;
			progress = null;
			step = null;

            everyFrame = false;
		}

		public override void OnUpdate()
		{
			if (everyFrame) Set();
		}
	}
}
