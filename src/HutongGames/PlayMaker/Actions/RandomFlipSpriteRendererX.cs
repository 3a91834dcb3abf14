/*
 * Sets flipX on the owner's SpriteRenderer to a random bool from SELDELOR.Extensions.RandomBool
 * and then finishes; a missing object or renderer is left untouched.
 */
using UnityEngine;
using HutongGames;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomFlipSpriteRendererX : FsmStateAction
	{
		public RandomFlipSpriteRendererX()
		{
			
		}
		
		[RequiredField]
		public FsmOwnerDefault gameObject;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if(go != null)
			{
				var spRen = go.GetComponent<SpriteRenderer>();
				if(spRen != null)
						spRen.flipX = SELDELOR.Extensions.RandomBool();
			}
			Finish();
		}

		public override void Reset()
		{
			gameObject = null;
		}
	}
}
