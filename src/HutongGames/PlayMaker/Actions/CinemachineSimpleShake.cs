/*
 * Briefly shakes a Cinemachine virtual camera. On entering the state it finds the virtual camera
 * on the chosen object and grabs its Perlin noise component. A coroutine sets that component's
 * amplitude and frequency gains, waits for the set duration, sets both gains back to zero, then
 * sends complete and finishes. OnExit stops the coroutine if it is still running.
 */
using System.Collections;
using Cinemachine;
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("obrarix")]
	public class CinemachineSimpleShake : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault cinemachine;

		[RequiredField]
		public FsmFloat duration = 0.3f;

		[RequiredField]
		public FsmFloat amplitude = 1.2f;

		[RequiredField]
		public FsmFloat frequency = 2f;

		public FsmEvent complete;

		private Cinemachine.CinemachineBasicMultiChannelPerlin virtualCameraNoise;

		private Coroutine coroutine;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(cinemachine);
			// Without a target object or a virtual camera on it, the coroutine never starts, so
			// complete is not sent and the action never finishes.
			if (go != null)
			{
				var virtualCamera = go.GetComponent<CinemachineVirtualCamera>();

				if (virtualCamera != null)
				{
					virtualCameraNoise = virtualCamera.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>();
					coroutine = StartCoroutine(Shake());
				}
			}
		}

		private IEnumerator Shake()
		{
			// The test uses Unity's object bool conversion. A camera with no Perlin noise component
			// skips the shake and goes straight to the event.
			if (virtualCameraNoise)
			{
				virtualCameraNoise.m_AmplitudeGain = amplitude.Value;
				virtualCameraNoise.m_FrequencyGain = frequency.Value;

				yield return new WaitForSeconds(duration.Value);

				virtualCameraNoise.m_AmplitudeGain = 0;
				virtualCameraNoise.m_FrequencyGain = 0;
			}

			Fsm.Event(complete);
			Finish();
		}

		public override void OnExit()
		{
			if (coroutine != null)
			{
				StopCoroutine(coroutine);
				coroutine = null;
			}
		}

		public override void Reset()
		{
			cinemachine = null;
			duration = 0.3f;
			amplitude = 1.2f;
			frequency = 2f;
			complete = null;

			virtualCameraNoise = null;
			coroutine = null;
		}
	}
}
