/*
 * Two state actions that pause or resume every pausable sound in the shared sound manager, then
 * finish at once.
 */
namespace HutongGames.PlayMaker.Actions {
  public class PauseSounds : FsmStateAction {
    public override void OnEnter () {
      MonoSingleton<_SoundManager>.Instance.Pause ();
      Finish ();
    }
  }

  public class UnPauseSounds : FsmStateAction {
    public override void OnEnter () {
      MonoSingleton<_SoundManager>.Instance.UnPause ();
      Finish ();
    }
  }
}
