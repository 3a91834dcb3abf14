/*
 * Copies the Progress value of the _Progressor component on the target object into an FSM int
 * variable, once on entering the state or again on every update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class GetProgressInt : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmInt storeProgress;
		public bool everyFrame;

		public override void OnEnter ()
		{
			Get();

			if (!everyFrame)
				Finish ();
		}

		void Get()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget (gameObject);

			if (go != null) {
				_Progressor pro = go.GetComponent<_Progressor> ();
				// If the object or component is missing, storeProgress keeps its earlier value.
				if (pro != null)
					storeProgress.Value = pro.Progress;
			}
		}

		public override void Reset ()
		{
			gameObject = null;
			storeProgress = null;
			everyFrame = false;
		}

		public override void OnUpdate ()
		{
			if(everyFrame)
			{
				Get();
			}
		}
	}
}
