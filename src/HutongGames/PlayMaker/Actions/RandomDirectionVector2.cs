/*
 * Writes a random 2D direction of length 1 to storeDirection, once on entering the state or on
 * every update when everyFrame is set.
 */
using UnityEngine;
using HutongGames;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomDirectionVector2 : FsmStateAction
	{
		public RandomDirectionVector2()
		{
			
		}
		
		[RequiredField]
		public FsmVector2 storeDirection;
		public bool everyFrame;
		
		public override void OnEnter()
		{
			Do();
			if (!everyFrame)
				Finish();
		}

		void Do()
		{
			// Normalizing a random point inside the unit circle keeps its angle and sets its
			// length to 1.
			storeDirection.Value = Random.insideUnitCircle.normalized;
		}

		public override void Reset()
		{
			storeDirection = null;
			everyFrame = false;
		}

		public override void OnUpdate ()
		{
			if(everyFrame)
				Do();
		}
	}
}
