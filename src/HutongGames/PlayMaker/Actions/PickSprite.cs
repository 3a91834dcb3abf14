/*
 * Picks a sprite from an array by index, wrapping the index around the array length, stores it and
 * finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class PickSprite : FsmStateAction
	{
		[RequiredField]
		public FsmInt index;
		[RequiredField]
		[ArrayEditor(typeof(Sprite), "", 0, 0, 65536)]
		public FsmArray sprites;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(Sprite))]
		public FsmObject storeSprite;
		
		public override void OnEnter()
		{
            storeSprite.Value= Pick ();
            Finish();
		}

        Sprite Pick()
        {
            Sprite sprite= null;

            var list= sprites.Values;
            // A null or empty array stores null.
            if(list != null && list.Length >0)
            {
                // The double modulo keeps negative indexes in range. Index -1 with 3 sprites gives
                // (-1 + 3) % 3 = 2, which is the last sprite.
                int i= (index.Value %list.Length + list.Length) %list.Length;
                sprite= list[i] as Sprite;
            }

            return sprite;
        }

        int Index()
        {
            return index.Value;
        }
        
        public override void Reset()
		{
			sprites = null;
			storeSprite = null;
		}
    }
}
