/*
 * Fires eventIfReady when Unity Ads reports the placement ready. It checks once on entry and, with
 * everyFrame set, on every later frame too.
 */
namespace HutongGames.PlayMaker.Actions {
  using UnityEngine.Advertisements;

  public class CheckIfUnityAdsReady : FsmStateAction {
    [RequiredField]
    public FsmString placementId;
    [RequiredField]
    public FsmEvent eventIfReady;
    public bool everyFrame;

    public override void OnEnter () {
      OnUpdate ();
      if (!everyFrame) Finish ();
    }

    public override void OnUpdate () {
      if (Advertisement.IsReady (placementId.Value)) Fsm.Event (eventIfReady);
    }
  }
}
