/*
 * Stores a random point in rect, taken from SELDELOR.RectHelper.RandomPoint, into storePoint, once
 * or repeatedly.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomPointInRect : FsmStateAction
	{
		public RandomPointInRect ()
		{
		}
		
		[RequiredField]
		public FsmRect rect;
		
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
			storePoint.Value = SELDELOR.RectHelper.RandomPoint(rect.Value);
		}
		
		public override void Reset ()
		{
			rect = null;
			storePoint = null;
			everyFrame = false;
		}
		
		/// <summary>
		/// No everyFrame check is made here; updates only reach an action that OnEnter did not
		/// finish.
		/// </summary>
		public override void OnUpdate ()
		{
			Do();
		}
	}
}
