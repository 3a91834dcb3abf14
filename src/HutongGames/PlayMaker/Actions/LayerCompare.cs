/*
 * Compares two layer numbers, stores whether they are equal and sends eventIfEqual or
 * eventIfNotEqual. This runs once when the state is entered, or on each frame when everyFrame is
 * set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	
	public class LayerCompare : FsmStateAction {
		[RequiredField]
        [UIHint(UIHint.Layer)]
        public FsmInt layerA;
		/// <summary>
		/// The Variable hint means layerB is bound to an int variable, while layerA can be picked
		/// from the layer list.
		/// </summary>
		[RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmInt layerB;
        public FsmEvent eventIfEqual;
        public FsmEvent eventIfNotEqual;
        [UIHint(UIHint.Variable)]
        public FsmBool storeResult;
        public bool everyFrame;
		
		public override void OnEnter () {

            Compare ();
            if(!everyFrame) Finish();
        }
		
        void Compare () {
            // This is plain integer equality, so layer 8 matches only layer 8. Each call sets both
            // the result and the event.
            if(layerA.Value == layerB.Value) {
                storeResult.Value= true;
                Fsm.Event (eventIfEqual);
            } else {
                storeResult.Value= false;
                Fsm.Event (eventIfNotEqual);
            }
        }

        public override void Reset () {
            layerA = null;
            layerB = null;
            eventIfEqual= null;
            eventIfNotEqual= null;
            storeResult= null;
            everyFrame = false;
        }

        public override void OnUpdate () {
            if(everyFrame)
                Compare();
        }
    }
}
