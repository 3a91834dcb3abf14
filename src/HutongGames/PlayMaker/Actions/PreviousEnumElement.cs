/*
 * Finds where enumVariable's value sits among the values of its enum type, stores the value one
 * step earlier in storeEnum and logs it.
 */
using UnityEngine; 
using System;

namespace HutongGames.PlayMaker.Actions
{
	public class PreviousEnumElement : FsmStateAction
	{
		public PreviousEnumElement()
		{
			
		}
		
		[RequiredField]
		public FsmEnum enumVariable;
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmEnum storeEnum;
		
		public override void OnEnter()
		{
			var enumValues = Enum.GetValues(enumVariable.Value.GetType());
			var ind = 0;
			foreach (var val in enumValues) 
			{
				if(enumVariable.Value.CompareTo(val) == 0)
					break;
				ind++;
			}
			// If the value is not found (ind equals Length) or is already first, index 0 is used.
			// Example: with values A, B, C and current C, ind is 2, drops to 1 and stores B.
			if(ind >= enumValues.Length)
				ind = 0;
			else if((ind-1) < 0)
				ind = 0;
			else
				ind--;
			
			storeEnum.Value = enumValues.GetValue(ind) as Enum;
			Debug.Log("\tprevious enum: " + storeEnum.Value);
			Finish();
		}

		public override void Reset()
		{
			enumVariable = null;
			storeEnum = null;
		}
	}
}
