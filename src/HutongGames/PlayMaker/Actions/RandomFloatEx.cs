/*
 * Stores a random float between min and max in storeResult, once on entering the state or on every
 * update when everyFrame is set.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomFloatEx : FsmStateAction
	{
		public RandomFloatEx ()
		{
		}
		[RequiredField]
		public FsmFloat min;
		[RequiredField]
		public FsmFloat max;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeResult;
		public bool everyFrame;

		public override void OnEnter ()
		{
			Do ();
			
			if (!everyFrame)
				Finish ();
		}
		
		void Do ()
		{
			storeResult.Value = UnityEngine.Random.Range(min.Value, max.Value);
		}
		
		public override void Reset ()
		{
			// Floats convert implicitly to FsmFloat, so Reset gives a default range of 0 to 1.
			min = 0f;
			max = 1f;
			storeResult = null;
		}
		
		public override void OnUpdate ()
		{
			if (everyFrame) {
				Do ();
			}
		}
	}
}
