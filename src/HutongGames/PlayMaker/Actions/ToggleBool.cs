/*
 * Inverts a bool variable once when the state is entered and finishes immediately, so it never
 * runs per frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class ToggleBool : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmBool boolVariable;

		public override void Reset()
		{
			boolVariable = null;
		}


		public override void OnEnter()
		{
			boolVariable.Value = !boolVariable.Value;
			Finish();
		}
	}
}
