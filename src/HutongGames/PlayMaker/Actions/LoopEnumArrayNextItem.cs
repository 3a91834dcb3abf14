/*
 * Finds current in an enum array and stores the element after it, wrapping to the start, then
 * finishes.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class LoopEnumArrayNextItem : FsmStateAction
	{
		[RequiredField]
        public FsmEnum current;
        [RequiredField]
        public FsmEnum[] array;
        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmEnum storeNext;

        public override void OnEnter()
        {
            // An empty array leaves storeNext unchanged.
            if(array.Length > 0)
            {
                int index= Find(current.Value);

                // With three items and current at index 2, (2+1) % 3 picks index 0. A value that
                // is not in the array picks the first item.
                if(index >= 0)
                    storeNext.Value= array[(++index) %array.Length].Value;
                else storeNext.Value= array[0].Value;
            }

            Finish();
        }

        /// <summary>
        /// Returns the first matching index, or -1 when the value is absent. With duplicates, the
        /// step starts from the first match.
        /// </summary>
        int Find(Enum e) {
            int found= -1;

            for(int i=0; i<array.Length; i++)
            {
                var a= array[i];
                if(a.Value.Equals(e))
                {
                    found= i;
                    break;
                }
            }

            return found;
        }

        public override void Reset()
        {
            current= null;
            array= null;
            storeNext= null;
        }
    }
}
