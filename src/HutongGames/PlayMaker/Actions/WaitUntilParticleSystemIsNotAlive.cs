/*
 * Polls the owner's ParticleSystem each frame and sends eventIfNotAlive to eventTarget on every
 * frame that it is not alive. It never finishes on its own.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class WaitUntilParticleSystemIsNotAlive : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		public FsmEventTarget eventTarget;
		[RequiredField]
		public FsmEvent eventIfNotAlive;
		
        public override void OnEnter()
        {
        }

		public override void Reset()
		{
            gameObject = null;
            eventTarget= null;
            eventIfNotAlive= null;
        }

        public override void OnUpdate() {
            if(!IsParticleSystemAlive ())
                Fsm.Event(eventTarget, eventIfNotAlive);
        }

        bool IsParticleSystemAlive() {
            // A missing owner or a missing ParticleSystem counts as not alive, so in that case the
            // event fires on the first update.
            bool isAlive= false;
			
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
                var ps= go.GetComponent <ParticleSystem>();
                if(ps != null)
                {
                    isAlive= ps.IsAlive ();
                }
            }

            return isAlive;
        }
    }
}
