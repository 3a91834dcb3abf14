/*
 * Singleton that owns one AudioSource per configured Sound and plays, stops, pauses or mutes those
 * sources by enum ID. Awake keeps the first instance across scene loads and builds a source for
 * each entry from its clip, volume, pitch and loop settings. Sources therefore exist only after
 * Awake has run. Each lookup returns the first entry with a matching ID, and when none matches it
 * only logs a warning.
 */
using System;
using UnityEngine;

public class _SoundManager : MonoSingleton<_SoundManager> {
  /// <summary>
  /// The order matters to the random-range action, which picks IDs by their integer values. None is
  /// 0.
  /// </summary>
  public enum ID {
    None,
      Click,
      BGM,
      Mosquito,
      Explosion01,
      Explosion02,
      Explosion03,
      MosquitoDie,
      Bee,
      BeeDie,
      AlarmBeep,
      GotGem,
      ShieldSetUp,
      ShieldImpact,
      Start,
  }

  [Serializable]
  public class Sound {
    public ID id;
    public AudioClip clip;
    [Range (0f, 3f)]
    public float volume = 1;
    [Range (.1f, 3f)]
    public float pitch = 1;
    public bool loop;
    [HideInInspector]
    public AudioSource source;
    /// <summary>
    /// Only entries with pausable set are affected by Pause and UnPause. MuteAll ignores this flag.
    /// </summary>
    public bool pausable = true;
  }

  public Sound[] sounds;
  void Start () { }

  /// <summary>
  /// This is a private method named like Unity's DontDestroyOnLoad. The call inside passes
  /// gameObject, so it resolves to the static Object method and does not call back into this one.
  /// </summary>
  void DontDestroyOnLoad () {
    if (instance != null && instance != this) {
      Destroy (gameObject);
    } else if (instance == null) {
      instance = this;
      DontDestroyOnLoad (gameObject);
    }
  }

  void Awake () {
    DontDestroyOnLoad ();
    foreach (Sound s in sounds) {
      s.source = gameObject.AddComponent<AudioSource> ();
      s.source.clip = s.clip;
      s.source.volume = s.volume;
      s.source.pitch = s.pitch;
      s.source.loop = s.loop;
    }
  }

  public void Play (ID id) {
    Sound s = Array.Find (sounds, sound => sound.id == id);
    if (s == null) {
      Debug.LogWarning ("Sound: " + id + " not found.");
      return;
    }
    s.source.Play ();
  }

  public void Play (ID id, float pitch) {
    Sound s = Array.Find (sounds, sound => sound.id == id);
    if (s == null) {
      Debug.LogWarning ("Sound: " + id + " not found.");
      return;
    } else {
      // The new pitch stays on the source, so later Play(id) calls without a pitch reuse it.
      s.source.pitch = pitch;
      s.source.Play ();
    }
  }

  public void Stop (ID id) {
    Sound s = Array.Find (sounds, sound => sound.id == id);
    if (s == null) {
      Debug.LogWarning ("Sound: " + id + " not found.");
      return;
    } else if (s.source != null) {
      s.source.Stop ();
    }
  }

  public void Pause () {
    for (int i = 0; i < sounds.Length; i++) {
      Sound sound = sounds[i];
      if (sound != null && sound.source != null && sound.pausable) sound.source.Pause ();
    }
  }

  public void UnPause () {
    for (int i = 0; i < sounds.Length; i++) {
      Sound sound = sounds[i];
      if (sound != null && sound.source != null && sound.pausable) sound.source.UnPause ();
    }
  }

  public void MuteAll (bool mute = true) {
    for (int i = 0; i < sounds.Length; i++) {
      Sound sound = sounds[i];
      if (sound != null && sound.source != null) sound.source.mute = mute;
    }
  }
}
