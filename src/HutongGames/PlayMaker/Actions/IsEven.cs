/*
 * Stores whether an integer is even, once when the state is entered, or on each frame when
 * everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class IsEven : FsmStateAction
	{
		[RequiredField]
		public FsmInt value;
		[RequiredField]
		[UIHint(UIHint.Variable)]
        public FsmBool result;
        public bool everyFrame;
		
        public override void OnEnter()
        {
            Check ();
            
            if(!everyFrame)
                Finish();
        }
		
		void Check()
		{
            // Comparing with zero also handles negatives. -3 % 2 is -1, so -3 reads as odd, and -4
            // reads as even.
            result.Value = 0 == value.Value % 2;
        }
        
        public override void Reset()
        {
            value = null;
            result = null;
            everyFrame = false;
        }
        
        public override void OnUpdate()
        {
            if(everyFrame)
                Check ();
        }
    }
}
