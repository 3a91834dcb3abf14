/*
 * Shows a Unity Ads placement and waits for its result, then sends the matching event and
 * finishes.
 */
namespace HutongGames.PlayMaker.Actions {
  using UnityEngine.Advertisements;

  public class ShowUnityRewardedAd : FsmStateAction {
    public FsmEvent eventFinished;
    public FsmEvent eventSkipped;
    public FsmEvent eventFailed;

    [RequiredField]
    public FsmString placementId;

    public override void OnEnter () {
      Advertisement.Show (placementId.Value, new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult (ShowResult result) {
      // Finished and Skipped map to their own events. Any other result, such as Failed, maps to
      // eventFailed.
      Fsm.Event (result == ShowResult.Finished ? eventFinished : result == ShowResult.Skipped ? eventSkipped : eventFailed);
      Finish ();
    }

    public override void Reset () {
      eventFinished = null;
      eventSkipped = null;
      eventFailed = null;
      placementId = null;
    }
  }
}
