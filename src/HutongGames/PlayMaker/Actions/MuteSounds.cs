/*
 * Mutes or unmutes all audio heard through one listener by disabling or enabling that listener,
 * then finishes.
 */
namespace HutongGames.PlayMaker.Actions {
  using UnityEngine;

  public class MuteSounds : FsmStateAction {
    [RequiredField]
    public AudioListener listener;
    public bool mute = true;

    public override void OnEnter () {
      listener.enabled = !mute;
      Finish ();
    }

    public override void Reset () {
      listener = null;
      mute = true;
    }
  }
}
