/*
 * Gives the target's AudioSource a random pitch between minPitch and maxPitch, once on entering or
 * again each frame when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SetAudioPitchRandomly : ComponentAction<AudioSource>
	{
		[RequiredField]
		[CheckForComponent(typeof(AudioSource))]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		public FsmFloat minPitch;
		[RequiredField]
		public FsmFloat maxPitch;
	    public bool everyFrame;

	    public override void Reset()
	    {
	            gameObject = null;
	            // With both bounds at 1 the range collapses, so the pitch stays 1 until the bounds
	            // are changed.
	            minPitch = 1f;
	            maxPitch = 1f;
	            everyFrame = false;
	    }

	    public override void OnEnter()
	    {
	            DoSetAudioPitch();

	            if (!everyFrame)
	            {
	                    Finish();
	            }
	    }

	    public override void OnUpdate()
	    {
	            DoSetAudioPitch();
	    }

	    private void DoSetAudioPitch()
	    {
	            var go = Fsm.GetOwnerDefaultTarget(gameObject);
	            // Skipped when the object has no AudioSource.
	            if (UpdateCache(go))
	            {
		            audio.pitch = Random.Range(minPitch.Value, maxPitch.Value);
	            }
	    }
	}
}
