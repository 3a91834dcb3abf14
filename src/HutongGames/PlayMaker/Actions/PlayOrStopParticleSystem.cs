/*
 * Plays or stops the ParticleSystem on the target object when the state is entered, then finishes
 * at once. The system it finds is kept in particleSys, so OnExit can stop it again when
 * stopWhenExit is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class PlayOrStopParticleSystem:FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[ObjectType(typeof(ParticleSystemStopBehavior))]
		public FsmEnum stopBehavior;

		public bool play = true;
		public bool withChildren = true;
		public bool stopWhenExit = false;

		private ParticleSystem particleSys;

		public override void OnEnter ()
		{
			GameObject gameOb = Fsm.GetOwnerDefaultTarget(target);
			particleSys = gameOb != null ? gameOb.GetComponent<ParticleSystem>() : null;

			if(particleSys != null)
			{
				if(play)
				{
					Play();
				}else{
					Stop();
				}
			}
			// Finish runs even when no ParticleSystem was found, so the state never waits on this
			// action.
			Finish();
		}

		public override void OnExit ()
		{
			if(stopWhenExit && particleSys != null)
			{
				Stop();
			}
		}
		void Play()
		{
			particleSys.Play( withChildren );
		}

		void Stop()
		{
			// A null stopBehavior falls back to the Stop overload without a behavior; otherwise
			// the enum value is cast to ParticleSystemStopBehavior.
			if(stopBehavior != null)
				particleSys.Stop(withChildren, (ParticleSystemStopBehavior)stopBehavior.Value);
			else
				particleSys.Stop(withChildren);
		}

		public override void Reset ()
		{
			target = null;
			stopBehavior = null;
			play = true;
			withChildren = true;
			stopWhenExit = false;
			particleSys = null;
		}
	}

}
