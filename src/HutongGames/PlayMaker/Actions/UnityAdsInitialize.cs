/*
 * Initializes Unity Ads with the configured game ID when the state is entered, then finishes
 * immediately.
 */
namespace HutongGames.PlayMaker.Actions {
  using UnityEngine.Advertisements;

  public class UnityAdsInitialize : FsmStateAction {
    [RequiredField]
    public string gameId = "YOUR_UNITY_ADS_GAME_ID";

    public override void OnEnter () {
      Advertisement.Initialize (gameId);
      Finish ();
    }

    public override void Reset () {
      gameId = null;
    }
  }
}
