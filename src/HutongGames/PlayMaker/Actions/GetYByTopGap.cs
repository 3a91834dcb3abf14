/*
 * Stores the rectangle's top edge minus a gap, once on enter or each update when everyFrame is
 * set.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class GetYByTopGap:FsmStateAction
	{

		[RequiredField]
		public FsmFloat topGap;
		[RequiredField]
		public FsmRect viewportRect;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeY;

		public bool everyFrame;

		public override void OnEnter ()
		{
			Do ();
			if (!everyFrame) {
				Finish ();
			}
		}

		void Do ()
		{
			// yMax is y plus height, so a rect at y 0 with height 10 and gap 2 gives 8.
			storeY.Value = viewportRect.Value.yMax - topGap.Value;
		}

		public override void Reset ()
		{
			topGap = null;
			viewportRect = null;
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
