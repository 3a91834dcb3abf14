/*
 * Tests whether the owner's position lies inside a rect. It stores the answer when storeBool is
 * set and sends eventIfTrue or eventIfFalse. This runs once when the state is entered, or on each
 * frame when everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class IsGameObjectInRect : FsmStateAction
	{
		[RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmRect viewRect;
        public FsmEvent eventIfTrue;
        public FsmEvent eventIfFalse;
        [UIHint(UIHint.Variable)]
        public FsmBool storeBool;
        public bool everyFrame;
		
        /// <summary>
        /// OnEnter sets this and Check reads it. While it is null, Check does nothing.
        /// </summary>
        Transform oTransform;
        public override void OnEnter()
        {
            var go= Fsm.GetOwnerDefaultTarget(gameObject);
            if(go != null)
            {
                oTransform = go.transform;
                Check ();
            }
            
            if(!everyFrame)
                Finish();
        }
		
        void Check()
        {
            if(oTransform != null)
            {
                // Rect.Contains with a Vector3 checks only x and y. So a position of (5, 3, 100)
                // is inside a rect at (0, 0) that is 10 by 10.
                bool inView= viewRect.Value.Contains (oTransform.position);

                if(!storeBool.IsNone) storeBool.Value= inView;

                Fsm.Event (inView? eventIfTrue: eventIfFalse);
            }
        }
        
        public override void Reset()
        {
            gameObject = null;
            viewRect= null;
            eventIfTrue = null;
            eventIfFalse = null;
            storeBool = null;
            everyFrame = false;
            oTransform= null;
        }
        
        public override void OnUpdate()
        {
            if(everyFrame)
                Check ();
        }
    }
}
