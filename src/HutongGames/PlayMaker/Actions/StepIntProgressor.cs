/*
 * Advances the _Progressor on the chosen object with one Step call, then copies its Progress and
 * IsEnd() into storeProgress and isProgressDone. With everyFrame set this repeats on each update,
 * stepping once per frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class StepIntProgressor : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault progressor;
		public FsmInt step;
		[UIHint(UIHint.Variable)]
		public FsmInt storeProgress;
		[UIHint(UIHint.Variable)]
		public FsmBool isProgressDone;
		public bool everyFrame;

		public override void OnEnter ()
		{
			Get();
			
			if (!everyFrame)
				Finish ();
		}
		
		void Get ()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget (progressor);
			
			if (go != null) {
				_Progressor pro = go.GetComponent<_Progressor> ();
				if (pro != null)
				{
					// A step that is None uses the parameterless Step, and any other step passes
					// step.Value. Reset sets step to UseVariable so that an unassigned step reads
					// as None.
					if(step.IsNone)
						pro.Step();
					else
						pro.Step(step.Value);
					
					storeProgress.Value = pro.Progress;
					isProgressDone.Value = pro.IsEnd();
				} 
			}
		}
		
		public override void Reset ()
		{
			progressor = null;
			storeProgress = null;
			everyFrame = false;
			step = new FsmInt{UseVariable=true};
			isProgressDone = null;
		}
		
		public override void OnUpdate ()
		{
			if (everyFrame) {
				Get ();
			}
		}
	}
}
