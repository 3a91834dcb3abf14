/*
 * Stores value modulo diviser into storeResult, once when the state is entered, or again on each
 * frame when everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class IntModulo : FsmStateAction {
		[RequiredField]
		public FsmInt value;
		[RequiredField]
		public FsmInt diviser;
		[RequiredField]
		public FsmInt storeResult;
		public bool everyFrame;
		
		public override void OnEnter() {
            Do();

            if(!everyFrame)
                Finish();

        }

        void Do () {
            // The C# remainder keeps the sign of the dividend, so -7 % 3 gives -1. A diviser of
            // zero throws DivideByZeroException.
            storeResult.Value = value.Value % diviser.Value;
        }

        public override void Reset () {
            value = null;
            diviser = null;
            storeResult = null;
            everyFrame = false;
        }

        public override void OnUpdate () {
            if(everyFrame)
                Do();
        }
    }
}
