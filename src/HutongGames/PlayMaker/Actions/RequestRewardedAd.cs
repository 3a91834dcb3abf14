namespace HutongGames.PlayMaker.Actions {
  using System;
  using UnityEngine;
  using GoogleMobileAds.Api;

  public class RequestRewardedAd : FsmStateAction {
    public string adUnitId_Android = "ca-app-pub-3940256099942544/5224354917";
    public string adUnitId_iOS = "ca-app-pub-3940256099942544/1712485313";
    [RequiredField]
    public FsmEvent eventLoaded;
    [RequiredField]
    public FsmEvent ifError;

    public override void OnEnter () {
      RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
      rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
      rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;

      RequestRewardedVideo (rewardBasedVideo);
    }

    public override void OnExit () {
      RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
      rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
      rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
    }

    public override void Reset () {
      eventLoaded = null;
      ifError = null;
    }

    void RequestRewardedVideo (RewardBasedVideoAd rewardBasedVideo) {
#if UNITY_ANDROID
      string rewardedUnitId = adUnitId_Android;
#elif UNITY_IPHONE
      string rewardedUnitId = adUnitId_iOS;
#else
        string rewardedUnitId = "ca-app-pub-3940256099942544/5224354917";
#endif
      Debug.Log ("rewardedUnitId: " + rewardedUnitId);
      AdRequest request = new AdRequest.Builder ().Build ();
      rewardBasedVideo.LoadAd (request, rewardedUnitId);
    }

    public void HandleRewardBasedVideoLoaded (object sender, EventArgs args) {
      Debug.Log ("HandleRewardBasedVideoLoaded event received");
      Fsm.Event (eventLoaded);
    }

    public void HandleRewardBasedVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args) {
      Debug.Log ("HandleRewardBasedVideoFailedToLoad event received with message: " +
        args.Message);
      Fsm.Event (ifError);
    }

  }
}
