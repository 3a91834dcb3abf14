/*
 * With a one-in-two chance, mirrors the target object horizontally by negating its local scale x,
 * then finishes.
 */
using System;
using UnityEngine;
using System.Runtime;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomFlipX : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;
		
		public override void OnEnter()
		{
			// The int overload of Range excludes its upper bound, so ran is 0 or 1, and only 1
			// flips.
			var ran = UnityEngine.Random.Range(0,2);
			if( ran > 0)
			{
				var oTarget = Fsm.GetOwnerDefaultTarget(target);
				if(oTarget != null)
				{
					var scale = oTarget.transform.localScale;
					scale.x = -scale.x;
					oTarget.transform.localScale = scale;
				}
			}
			Finish();
		}

		public override void Reset()
		{
			target = null;
		}
	}
}
