namespace HutongGames.PlayMaker.Actions {

  public class CheckIfUnityAdsReady : FsmStateAction {
    [RequiredField]
    public FsmString placementId;
    [RequiredField]
    public FsmEvent eventIfReady;
    public bool everyFrame;
  }
}
