/*
 * Draws a debug line between two 2D points in the chosen color on every update while the state
 * runs.
 */
using UnityEngine;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class DrawDebugLine2D : FsmStateAction
	{
        [RequiredField]
        public FsmVector2 start;
        [RequiredField]
        public FsmVector2 end;
        public FsmColor color = Color.white;

		public override void OnEnter()
		{

		}

		public override void Reset()
		{
            start = null;
            end = null;
            color = Color.white;
		}

		public override void OnUpdate()
		{
			// The Vector2 points become Vector3 with a z of zero. With no duration given, the line
			// lasts one frame, so it is drawn again on each update.
			Debug.DrawLine(start.Value, end.Value, color.Value);
		}
	}
}
