/*
 * On every update, copies the rect and color into one reused DebugDrawRect and calls its Draw, so
 * the outline follows any change to the values while the state runs.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class DrawDebugRect : FsmStateAction
	{
        [RequiredField]
        public FsmRect rect;
		public FsmColor color = Color.black;
		
		DebugDrawRect ddr = new DebugDrawRect();

		public override void Reset()
		{
			rect = null;
			color = Color.black;
		}

		public override void OnUpdate()
		{
			ddr.Rect = rect.Value;
			ddr.color = color.Value;
			ddr.Draw();
		}
	}
}
