/*
 * Measures the world-space distance between two game objects and stores whether it exceeds a
 * threshold. It then sends one of two events. This runs once when the state is entered, or on each
 * frame when everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class IsDistanceGreaterThan : FsmStateAction
	{
		[RequiredField]
        public FsmGameObject gameObject;
		[RequiredField]
        public FsmGameObject origin;
		[RequiredField]
        public FsmFloat distance;
        public FsmEvent isGreater;
        public FsmEvent isNotGreater;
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
            var go1= gameObject.Value;
            var go2= origin.Value;
            // When either object is missing, nothing is stored and no event is sent.
            if(go1 != null && go2 != null)
            if(go1.transform != null && go2.transform != null)
            {
                // This is the full 3D distance, so a difference in z counts too.
                float dist = (go1.transform.position - go2.transform.position).magnitude;
                // The comparison is strict, so a distance equal to the threshold counts as not
                // greater and sends isNotGreater.
                storeResult.Value = dist > distance.Value;
                if(storeResult.Value)
                    Fsm.Event (isGreater);
                else Fsm.Event (isNotGreater);
            }
        }

        public override void Reset()
        {
            gameObject = null;
            origin = null;
            distance = null;
            isGreater = null;
            isNotGreater = null;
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
