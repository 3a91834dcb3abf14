namespace HutongGames.PlayMaker.Actions {

  public class UnityAdsInitialize : FsmStateAction {
    [RequiredField]
    public string gameId = "YOUR_UNITY_ADS_GAME_ID";

    public override void Reset () {
      gameId = null;
    }
  }
}
