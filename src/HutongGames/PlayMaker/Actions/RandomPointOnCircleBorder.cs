/*
 * Stores a point from SELDELOR.UnityExtensions.RandomPointOnCircleBorder, using center and radius,
 * into storePoint, once or repeatedly.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomPointOnCircleBorder : FsmStateAction
	{
		public RandomPointOnCircleBorder ()
		{
		}
		
		[RequiredField]
		public FsmVector2 center;
		[RequiredField]
		public FsmFloat radius;
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector2 storePoint;
		public bool everyFrame;
		
		public override void OnEnter ()
		{
			Do ();
			
			if (!everyFrame)
				Finish ();
		}

		void Do ()
		{
			storePoint.Value = SELDELOR.UnityExtensions.RandomPointOnCircleBorder(center.Value, radius.Value);
		}
		
		public override void Reset ()
		{
			center = null;
			storePoint = null;
			everyFrame = false;
		}
		
		public override void OnUpdate ()
		{
			// Runs on every update the action receives, and it receives updates only when OnEnter
			// skipped Finish because everyFrame was set.
			Do();
		}
	}
}
