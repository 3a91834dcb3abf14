/*
 * A PlayMaker action that shifts its owner object by an offset built from two decimal digits of an
 * integer noise value, each multiplied by 10, and then finishes at once.
 */
using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Transform")]
	[Tooltip("加入一个偏移,偏移量来自第10位和个位,他们的值将会被乘以10,作为x和y的偏移")]
	public class NoisePosition : FsmStateAction
	{
		[RequiredField]
		[Tooltip("GameObject to look at.")]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmInt noise;

		
		public NoisePosition()
		{
		}
		
		public override void OnEnter()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			
			if (go != null){
				// Translate defaults to local space, so a rotated object moves along its own axes.
				go.transform.Translate(NoiseOffset());
			}
			
			Finish();
		}
		private Vector3 NoiseOffset(){
			// Digit 0 feeds x and digit 1 feeds y, and z stays 0.
			return new Vector3(Math.GetDecimalDigit(noise.Value,0) * 10,Math.GetDecimalDigit(noise.Value,1) * 10,0);
		}

		public override void Reset()
		{
			gameObject = null;
			noise = null;
		}
	}
}
