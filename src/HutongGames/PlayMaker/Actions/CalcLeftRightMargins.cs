/*
 * Stores either the normal left and right margins or the minimum ones, depending on whether the
 * normal margins plus a minimum middle span fit the main camera's visible width. It runs once on
 * entering the state, or again each frame when everyFrame is set.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class CalcLeftRightMargins : FsmStateAction
	{
		[RequiredField]
		public FsmFloat minMarginSpan;
		[RequiredField]
		public FsmFloat leftMargin;
		[RequiredField]
		public FsmFloat minLeftMargin;
		[RequiredField]
		public FsmFloat rightMargin;
		[RequiredField]
		public FsmFloat minRightMargin;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeLeftMargin;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeRightMargin;
		public bool everyFrame;


		public override void OnEnter()
		{
			Calculate();
			
			if (!everyFrame)
				Finish();
		}

		
		void Calculate()
		{
			var screenSize = new UnityEngine.Rect();
			// An orthographic camera's orthographicSize is half its visible height, so a size of 5
			// at an aspect of 1.6 gives 10 units high and 16 wide; with 4 + 4 margins and a span
			// of 10, the total of 18 exceeds 16, so the minimum margins are used.
			screenSize.height = UnityEngine.Camera.main.orthographicSize * 2;
			screenSize.width = UnityEngine.Camera.main.aspect * screenSize.height;

			var span = minMarginSpan.Value + leftMargin.Value + rightMargin.Value;
			var lm = leftMargin.Value;
			var rm = rightMargin.Value;
			if (span > screenSize.size.x)
			{
				lm = minLeftMargin.Value;
				rm = minRightMargin.Value;
			}
			storeLeftMargin.Value = lm;
			storeRightMargin.Value = rm;
		}


		public override void Reset()
		{
			minMarginSpan = null;
			leftMargin = null;
			minLeftMargin = null;
			rightMargin = null;
			minRightMargin = null;
			storeLeftMargin = null;
			storeRightMargin = null;
			everyFrame = false;
		}

		public override void OnUpdate()
		{
			if (everyFrame)
				Calculate();
		}
	}
}
