/*
 * Passes value through SELDELOR.Math.RandomSign, stores the result in storeResult and finishes in
 * the same frame.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomlySignFloat : FsmStateAction
	{
		public RandomlySignFloat ()
		{
		}
		
		[RequiredField]
		public FsmFloat value;
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeResult;
		
		public override void OnEnter ()
		{
			storeResult.Value = SELDELOR.Math.RandomSign(value.Value);
			
			Finish ();
		}

		public override void Reset ()
		{
			value = null;
			storeResult = null;
		}
	}
}
