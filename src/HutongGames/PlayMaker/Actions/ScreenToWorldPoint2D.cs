/*
 * Converts screenPoint to world space through the main camera and stores its x and y, once or on
 * every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class ScreenToWorldPoint2D : FsmStateAction
	{
		public ScreenToWorldPoint2D ()
		{
		}
		
		[RequiredField]
		public FsmVector2 screenPoint;

		[RequiredField]
		public FsmVector2 storeWorldPoint;
		public bool everyFrame;
		
		public override void OnEnter ()
		{
			Do ();
			
			if (!everyFrame)
				Finish ();
		}

		void Do ()
		{
			if(Camera.main != null)
			{
				// The Vector2 widens to a Vector3 with z 0, which is the distance from the camera
				// for ScreenToWorldPoint. The result narrows back to Vector2, and without a main
				// camera the stored value stays as it was.
				storeWorldPoint.Value = Camera.main.ScreenToWorldPoint( screenPoint.Value );
			}
		}
		
		public override void Reset ()
		{
			screenPoint = null;
			storeWorldPoint = null;
			everyFrame = false;
		}

		public override void OnUpdate ()
		{
			if (everyFrame) {
				Do ();
			}
		}
	}
}
