/*
 * Reports whether a game object is itself active. It stores the flag and sends eventIfTrue or
 * eventIfFalse, once when the state is entered, or on each frame when everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class IsGameObjectActive : FsmStateAction
	{
		[RequiredField]
        public FsmGameObject gameObject;
        public FsmEvent eventIfTrue;
        public FsmEvent eventIfFalse;
        [UIHint(UIHint.Variable)]
        public FsmBool storeResult;
        public bool everyFrame;
		
        public override void OnEnter()
        {
            Check ();

            if(!everyFrame)
                Finish();
        }
		
        void Check()
        {
            var go= gameObject.Value;
            // A null game object skips both the store and the event.
            if(go != null)
            {
                // activeSelf reads only the object's own flag, so an object switched on under an
                // inactive parent still counts as true.
                storeResult.Value = go.activeSelf;
                Fsm.Event (storeResult.Value? eventIfTrue: eventIfFalse);
            }
        }

        public override void Reset()
        {
            gameObject = null;
            eventIfTrue = null;
            eventIfFalse = null;
            storeResult = null;
            everyFrame = false;
        }
        
        public override void OnUpdate()
        {
            if(everyFrame)
                Check ();
        }
    }
}
