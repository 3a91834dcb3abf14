namespace HutongGames.PlayMaker.Actions {

  public class ShowUnityRewardedAd : FsmStateAction {
    public FsmEvent eventFinished;
    public FsmEvent eventSkipped;
    public FsmEvent eventFailed;

    [RequiredField]
    public FsmString placementId;

    public override void OnEnter () {
    }

    public override void Reset () {
      eventFinished = null;
      eventSkipped = null;
      eventFailed = null;
      placementId = null;
    }
  }
}
