// Stand-in for Cinemachine (a virtual camera that follows a target, with Perlin noise): a small
// working replacement, not the package.
using UnityEngine;

namespace Cinemachine {
    public class CinemachineBasicMultiChannelPerlin : Object {
        public float m_AmplitudeGain;
        public float m_FrequencyGain;
    }

    public class CinemachineVirtualCamera : MonoBehaviour {
        public Transform Follow;
        // The noise stage, set by the host; null means the camera has none.
        public CinemachineBasicMultiChannelPerlin noise;
        float noiseTime;

        public T GetCinemachineComponent<T>() where T : Object { return noise as T; }

        // Puts the main camera at Follow's x, y (or this camera's own, without Follow), keeping its z,
        // plus the noise offset.
        void LateUpdate() {
            var cam = Camera.main;
            if (cam == null) return;
            Vector3 p = Follow != null ? Follow.position : transform.position;
            p.z = cam.transform.position.z;
            if (noise != null && noise.m_AmplitudeGain != 0) {
                noiseTime += Time.deltaTime * noise.m_FrequencyGain;
                p.x += noise.m_AmplitudeGain * (2 * Mathf.PerlinNoise(noiseTime, 0.31f) - 1);
                p.y += noise.m_AmplitudeGain * (2 * Mathf.PerlinNoise(0.73f, noiseTime) - 1);
            }
            cam.transform.position = p;
        }
    }
}
