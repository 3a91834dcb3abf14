/*
 * Shows the shared rewarded video if one has loaded, and reports the reward back to the state
 * machine. The handlers are attached just before Show and detached in OnExit, so the shared ad
 * instance does not keep calling into an action whose state is gone. If nothing is loaded, the
 * action finishes at once without sending any event.
 */
namespace HutongGames.PlayMaker.Actions {
  using UnityEngine;
  using GoogleMobileAds.Api;
  using System;

  public class ShowRewardedAd : FsmStateAction {
    [RequiredField]
    public FsmEvent eventReward;
    [RequiredField]
    public FsmString storeRewardedType;
    [RequiredField]
    public FsmFloat storeRewardedAmount;

    public override void OnEnter () {
      RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
      if (rewardBasedVideo.IsLoaded ()) {
        // Subscribing on every entry is balanced by the matching removals in OnExit. Without those
        // removals, a second entry would make each handler run twice.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        rewardBasedVideo.Show ();
      } else Finish ();
    }

    public override void OnExit () {
      RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
      rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
      rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
      rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
      rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
      rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    public void HandleRewardBasedVideoOpened (object sender, EventArgs args) {
      Debug.Log ("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted (object sender, EventArgs args) {
      Debug.Log ("HandleRewardBasedVideoStarted event received");
    }

    /// <summary>
    /// Closing without a reward only finishes the action. No event is sent, so the state changes
    /// only through a FINISHED transition.
    /// </summary>
    public void HandleRewardBasedVideoClosed (object sender, EventArgs args) {
      Debug.Log ("HandleRewardBasedVideoClosed event received");
      Finish ();
    }

    /// <summary>
    /// Stores the reward's type and amount, with the amount narrowed from double to float, before
    /// sending eventReward so that actions in the next state can read them. Finish follows the
    /// event.
    /// </summary>
    public void HandleRewardBasedVideoRewarded (object sender, Reward args) {
      string type = args.Type;
      double amount = args.Amount;
      Debug.Log ("HandleRewardBasedVideoRewarded event received for " + amount.ToString () + " " + type);

      storeRewardedType.Value = type;
      storeRewardedAmount.Value = (float) amount;
      Fsm.Event (eventReward);
      Finish ();
    }

    public void HandleRewardBasedVideoLeftApplication (object sender, EventArgs args) {
      Debug.Log ("HandleRewardBasedVideoLeftApplication event received");
    }
  }
}
