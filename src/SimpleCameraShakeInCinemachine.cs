/*
 * Shakes a Cinemachine virtual camera through its Perlin noise component. Pressing S starts a
 * ShakeDuration countdown during which the noise gains are set; when the countdown runs out, the
 * amplitude is set back to 0.
 */
using UnityEngine;
using Cinemachine;

public class SimpleCameraShakeInCinemachine : MonoBehaviour {
	public CinemachineVirtualCamera VirtualCamera;
	private CinemachineBasicMultiChannelPerlin virtualCameraNoise;
	public float ShakeDuration = 0.3f;
	public float ShakeAmplitude = 1.2f;
	public float ShakeFrequency = 2f;

	private float ShakeElapsedTime = 0f;

	// Use this for initialization
	void Start () {
		if (VirtualCamera != null) {
			virtualCameraNoise = VirtualCamera.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>();	
		}	
	}
	
	// Update is called once per frame
	void Update () {
		// Holding S resets the countdown every frame, so the shake lasts as long as the key is
		// down plus ShakeDuration.
		if(Input.GetKey(KeyCode.S))
        {
			ShakeElapsedTime = ShakeDuration;
		}
		
		if(VirtualCamera != null && virtualCameraNoise != null)
        {
			if(ShakeElapsedTime > 0)
            {
				virtualCameraNoise.m_AmplitudeGain = ShakeAmplitude;
				virtualCameraNoise.m_FrequencyGain = ShakeFrequency;

				ShakeElapsedTime -= Time.deltaTime;
            }
			else
            {
				virtualCameraNoise.m_AmplitudeGain = 0f;
				ShakeElapsedTime = 0f;
			}
		}
	}
}
