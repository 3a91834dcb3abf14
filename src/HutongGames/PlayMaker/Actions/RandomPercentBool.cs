/*
 * Produces a bool that is true with the given percentage chance and stores it, once on entering
 * the state or on every update when everyFrame is set.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip ("按指定的百分比概率随机产生一个bool.")]
	public class RandomPercentBool : FsmStateAction
	{
		[RequiredField]
		[Tooltip("结果为true的概率。取值[0,100]")]
		[HasFloatSlider(0f, 100f)]
		public FsmFloat truePercentage;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmBool storeBool;

		public bool everyFrame;

		public override void OnEnter ()
		{
			Generate ();

			if (!everyFrame)
				Finish ();
		}

		void Generate()
		{
			var val = UnityEngine.Random.Range (0f, 100f);
			// A draw from 0 to 100 is compared with truePercentage. Example: 30 yields true when
			// the draw is below 30, about 30% of the time; 0 never yields true.
			storeBool.Value = val < truePercentage.Value;
		}

		public override void Reset ()
		{
			truePercentage = null;
			storeBool = null;
			everyFrame = false;
		}

		public override void OnUpdate ()
		{
			if (everyFrame) {
				Generate ();
			}
		}
	}
}
