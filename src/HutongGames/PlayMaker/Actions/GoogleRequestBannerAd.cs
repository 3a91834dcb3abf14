namespace HutongGames.PlayMaker.Actions {
  using System;
  using UnityEngine;
  using GoogleMobileAds.Api;

  public class GoogleRequestBannerAd : FsmStateAction {
    public string adUnitId_Android;
    public string adUnitId_iOS;
    public AdPosition position;
    private BannerView bannerView;

    public override void OnEnter () {
      RequestBanner ();
    }

    public override void OnExit () {
      bannerView.Destroy ();
    }

    public override void Reset () {
      bannerView = null;
      adUnitId_Android = string.Empty;
      adUnitId_iOS = string.Empty;
    }

    private void RequestBanner () {
#if UNITY_ANDROID
      string adUnitId = adUnitId_Android;
#elif UNITY_IPHONE
        string adUnitId = adUnitId_iOS;
#else
        string adUnitId = adUnitId_Android;
#endif
      Debug.Log ("adUnitId: " + adUnitId);
      // Create a 320x50 banner.
      bannerView = new BannerView (adUnitId, AdSize.Banner, position);
      // Called when an ad request has successfully loaded.
      bannerView.OnAdLoaded += HandleOnAdLoaded;
      bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
      bannerView.OnAdOpening += HandleOnAdOpened;
      bannerView.OnAdClosed += HandleOnAdClosed;
      bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;
      // Create an empty ad request.
      AdRequest request = new AdRequest.Builder ().Build ();
      bannerView.LoadAd (request);
    }

    public void HandleOnAdLoaded (object sender, EventArgs args) {
      MonoBehaviour.print ("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args) {
      MonoBehaviour.print ("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleOnAdOpened (object sender, EventArgs args) {
      MonoBehaviour.print ("HandleAdOpened event received");
    }

    public void HandleOnAdClosed (object sender, EventArgs args) {
      MonoBehaviour.print ("HandleAdClosed event received");
    }

    public void HandleOnAdLeavingApplication (object sender, EventArgs args) {
      MonoBehaviour.print ("HandleAdLeavingApplication event received");
    }
  }
}
