using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class _RewardedAdManager : MonoBehaviour {
  public string adUnitId_Android = "ca-app-pub-3940256099942544/5224354917";
  public string adUnitId_iOS = "ca-app-pub-3940256099942544/1712485313";

  void Start () {
    RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
    rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
    rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
    rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
    rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
    rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
    rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

    RequestRewardedVideo (rewardBasedVideo);
  }

  void OnDestroy () {
    RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
    rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
    rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
    rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
    rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
    rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
    rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
  }
  public void RequestRewardedVideo (RewardBasedVideoAd rewardBasedVideo) {
#if UNITY_ANDROID
    string rewardedUnitId = "ca-app-pub-3940256099942544/5224354917";
#elif UNITY_IPHONE
        string rewardedUnitId = "ca-app-pub-3940256099942544/1712485313";
#else
        string rewardedUnitId = "ca-app-pub-3940256099942544/5224354917";
#endif
    Debug.Log ("rewardedUnitId: " + rewardedUnitId);
    AdRequest request = new AdRequest.Builder ().Build ();
    rewardBasedVideo.LoadAd (request, rewardedUnitId);
  }

  public void HandleRewardBasedVideoLoaded (object sender, EventArgs args) {
    Debug.Log ("HandleRewardBasedVideoLoaded event received");
  }

  public void HandleRewardBasedVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args) {
    Debug.Log ("HandleRewardBasedVideoFailedToLoad event received with message: " +
      args.Message);
  }

  public void HandleRewardBasedVideoOpened (object sender, EventArgs args) {
    Debug.Log ("HandleRewardBasedVideoOpened event received");
  }

  public void HandleRewardBasedVideoStarted (object sender, EventArgs args) {
    Debug.Log ("HandleRewardBasedVideoStarted event received");
  }

  public void HandleRewardBasedVideoClosed (object sender, EventArgs args) {
    Debug.Log ("HandleRewardBasedVideoClosed event received");
  }

  public void HandleRewardBasedVideoRewarded (object sender, Reward args) {
    string type = args.Type;
    double amount = args.Amount;
    Debug.Log ("HandleRewardBasedVideoRewarded event received for " + amount.ToString () + " " + type);
  }

  public void HandleRewardBasedVideoLeftApplication (object sender, EventArgs args) {
    Debug.Log ("HandleRewardBasedVideoLeftApplication event received");
  }
}
