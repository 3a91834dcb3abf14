/*
 * Fills storeVector3 with a vector whose x, y and z are each drawn separately between the matching
 * components of min and max, once on entering the state or on every update.
 */
using UnityEngine;
using HutongGames;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomVector3 : FsmStateAction
	{
		public RandomVector3()
		{
			
		}
		
		[RequiredField]
		public FsmVector3 min;
		[RequiredField]
		public FsmVector3 max;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector3 storeVector3;
		public bool everyFrame;

		public override void OnEnter()
		{
			Randomize();
			
			if (!everyFrame)
				Finish();
		}

		void Randomize ()
		{
			// Each axis makes its own Random.Range call. Example: min (0,0,0) and max (2,4,0) can
			// give (1.3, 0.7, 0), and z stays 0 because its range is empty.
			storeVector3.Value = new Vector3( UnityEngine.Random.Range(min.Value.x, max.Value.x),
			                                 UnityEngine.Random.Range(min.Value.y,max.Value.y),
			                                 UnityEngine.Random.Range(min.Value.z,max.Value.z)
			                                 );
		}

		public override void Reset()
		{
			min = null;
			max = null;
			storeVector3 = null;
		}
		
		public override void OnUpdate ()
		{
			if (everyFrame) {
				Randomize ();
			}
		}
	}
}
