/*
 * Checks once whether the owner's ParticleSystem is alive. It sends eventIfAlive or
 * eventIfNotAlive to eventTarget, stores the flag and finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class IsParticleSystemAlive : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		public FsmEventTarget eventTarget;
		public FsmEvent eventIfAlive;
		public FsmEvent eventIfNotAlive;
		public FsmBool storeResult;
		
        
        public override void OnEnter()
        {
            // The flag starts false, so a missing owner and a missing ParticleSystem component
            // both count as not alive.
            bool isAlive= false;
			
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
                var ps= go.GetComponent <ParticleSystem>();
                if(ps != null)
                {
                    // IsAlive counts the system as alive while it is still emitting or still has
                    // live particles.
                    isAlive= ps.IsAlive ();
                }
            }
            
            // When no event target is set, no event is sent, but the result is still stored.
            if(eventTarget != null)
            {
                if (isAlive) {
                    Fsm.Event(eventTarget, eventIfAlive);
                } else {
                    Fsm.Event(eventTarget, eventIfNotAlive);
                }
            }
            
            if (storeResult != null)
            {
                storeResult.Value = isAlive;
            }

            Finish();
       }

		public override void Reset()
		{
            gameObject = null;
            eventTarget = null;
            eventIfAlive = null;
            eventIfNotAlive = null;
            storeResult = null;
        }
	}
}
