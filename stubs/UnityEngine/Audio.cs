// Stand-in for UnityEngine's audio: nothing is heard. A playing non-looping source stops once its
// clip's length has passed (scaled time). The host's part: new AudioClip { name = "..", length = 1.5f }.
using System.Collections.Generic;

namespace UnityEngine {
    public class AudioClip : Object {
        /// <summary>
        /// Settable in this stub, while Unity's AudioClip.length is read-only.
        /// </summary>
        public float length { get; set; }
    }

    public class AudioListener : Behaviour {
        public static float volume { get; set; } = 1;
    }

    public class AudioSource : Behaviour {
        [field: SerializeField] public AudioClip clip { get; set; }
        [field: SerializeField] public float volume { get; set; } = 1;
        [field: SerializeField] public float pitch { get; set; } = 1;
        [field: SerializeField] public bool loop { get; set; }
        [field: SerializeField] public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        bool paused;

        static readonly List<AudioSource> playing = new List<AudioSource>();

        public void Play() {
            if (!isActiveAndEnabled || clip == null) return;
            time = 0;
            paused = false;
            Resume();
        }
        public void Stop() { isPlaying = paused = false; time = 0; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { paused = false; Resume(); } }

        void Resume() {
            isPlaying = true;
            if (!playing.Contains(this)) playing.Add(this);
        }

        // End of frame: playing sources advance; a disabled or inactive one stops.
        internal static void Advance(float dt) {
            foreach (AudioSource s in playing.ToArray()) {
                if (s.isPlaying && s.isActiveAndEnabled) {
                    // Advances by dt whatever the pitch is, whereas in Unity pitch scales playback
                    // speed.
                    s.time += dt;
                    if (s.clip != null && s.loop && s.clip.length > 0) s.time %= s.clip.length;
                    if (s.clip != null && (s.loop || s.time < s.clip.length)) continue;
                }
                if (s.isPlaying || !s.isActiveAndEnabled) s.Stop();
                if (!s.paused) playing.Remove(s);
            }
        }
        internal static void Clear() { playing.Clear(); AudioListener.volume = 1; }
    }
}
