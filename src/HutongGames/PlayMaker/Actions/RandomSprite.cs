/*
 * Picks one entry of the sprites array with SELDELOR.Extensions.Random, stores it in storeSprite
 * and finishes.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
	public class RandomSprite : FsmStateAction
	{
		public RandomSprite ()
		{
		}
		[RequiredField]
		[ArrayEditor(typeof(Sprite))]
		public FsmArray sprites;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmObject storeSprite;

		public override void OnEnter ()
		{
			if(sprites.Values != null)
			{
				// The as-cast gives null for an entry that is not a Sprite; a null Values array
				// skips the assignment.
				storeSprite.Value = SELDELOR.Extensions.Random(sprites.Values) as Sprite;
			}
			Finish ();
		}
		
		public override void Reset ()
		{
			sprites = null;
			storeSprite = null;
		}
	}
}
