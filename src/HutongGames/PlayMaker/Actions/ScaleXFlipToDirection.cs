/*
 * Sets the sign of the object's local scale x from the x of a direction vector. The transform is
 * cached in OnEnter for reuse by OnUpdate when everyFrame is set.
 */
using UnityEngine;
using System.Runtime;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class ScaleXFlipToDirection : FsmStateAction
	{
		public ScaleXFlipToDirection()
		{

		}

		[RequiredField]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		public FsmVector3 direction;
		public bool isLeftward;
		public bool everyFrame;

		private Transform oTransform;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if(go != null)
			{
				oTransform = go.transform;
				Flip();
			}
			
			if(!everyFrame)
				Finish();
		}

		void Flip()
		{
			if(oTransform != null)
			{
				var isDirLeft = direction.Value.x < 0;
				// The sign is 1 when direction pointing left (x below 0) agrees with isLeftward.
				// Example: direction (-1,0,0) with isLeftward false gives -1; an x of 0 counts as
				// not left.
				var sign = (isDirLeft == isLeftward)? 1 : -1;
				Flip(sign);
			}
		}

		void Flip(int sign)
		{
			var scale = oTransform.localScale;
			// Only the sign changes, because the absolute scale is kept.
			scale.x = Mathf.Abs(scale.x) * sign;
			oTransform.localScale = scale;
		}

		public override void Reset()
		{
			gameObject = null;
			direction = null;
			isLeftward = false;
			everyFrame = false;
		}

		public override void OnUpdate()
		{
			if(everyFrame)
			{
				Flip();
			}
		}
	}
}
