/*
 * Stores the enum value that follows the given one, in the order Enum.GetValues returns, which is
 * sorted by underlying value. Then it finishes.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class NextEnumElement : FsmStateAction
	{
		[RequiredField]
        public FsmEnum enumVariable;
        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmEnum storeEnum;

        public override void OnEnter ()
        {
            var values= Enum.GetValues(enumVariable.Value.GetType());

            int index=0;
            // index ends at the position of the match, or at the count of values when nothing
            // matches.
            foreach(var val in values) {
                if(enumVariable.Value.CompareTo(val) == 0)
                    break;
                index++;
            }

            // For values A, B, C: B gives C, C stays C, and an unmatched value gives A.
            if(index >= values.Length)
                index= 0;
            else if(index +1 >= values.Length)
                index= values.Length -1;
            else index++;

            storeEnum.Value= values.GetValue(index) as Enum;

            Debug.Log("\tnext enum: "+ storeEnum.Value);

            Finish();
        }

        public override void Reset()
        {
            enumVariable= null;
            storeEnum = null;
        }
    }
}
