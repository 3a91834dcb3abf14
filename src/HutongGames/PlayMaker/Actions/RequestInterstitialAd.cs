namespace HutongGames.PlayMaker.Actions {
  using UnityEngine;
  using GoogleMobileAds.Api;
  using System;

  public class RequestInterstitialAd : FsmStateAction {
    [RequiredField]
    public _AdManager _adManager;
    public FsmBool isPlaying;
    public string adUnitId_Android;
    public string adUnitId_iOS;

    private InterstitialAd interstitial;

    public override void OnEnter () {

#if UNITY_ANDROID
      string adUnitId = adUnitId_Android;
#elif UNITY_IPHONE
        string adUnitId = adUnitId_iOS;
#else
        string adUnitId = adUnitId_Android;
#endif
      Debug.Log ("adUnitId: " + adUnitId);

      if (_adManager.Interstitial != null && _adManager.Interstitial.IsLoaded ()) Show ();
      else {
        if (_adManager.Interstitial != null) {
          _adManager.Interstitial.Destroy ();
        }
        _adManager.Interstitial = new InterstitialAd (adUnitId);
        _adManager.Interstitial.OnAdLoaded += HandleOnAdLoaded;
        _adManager.Interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        _adManager.Interstitial.OnAdOpening += HandleOnAdOpened;
        _adManager.Interstitial.OnAdClosed += HandleOnAdClosed;
        _adManager.Interstitial.OnAdLeavingApplication += HandleOnAdLeftApplication;

        AdRequest request = new AdRequest.Builder ().Build ();
        _adManager.Interstitial.LoadAd (request);
      }
    }

    public override void Reset () {
      _adManager = null;
      isPlaying = null;
    }

    private void Show () {
      if (!isPlaying.Value) {
        _adManager.Interstitial.Show ();
      }
      Finish ();
    }

    #region Interstitial callback handlers

    private void HandleOnAdLoaded (object sender, EventArgs args) {
      Debug.Log ("HandleOnAdLoaded");
      if (_adManager.Interstitial != null)
        Show ();
    }

    private void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args) {
      Debug.Log ("HandleFailedToReceiveAd event received with message: " + args.Message);
      Finish ();
    }

    private void HandleOnAdOpened (object sender, EventArgs args) {
      Debug.Log ("HandleAdOpened event received");
    }

    private void HandleOnAdClosed (object sender, EventArgs args) {
      Debug.Log ("HandleAdClosed event received");
    }

    private void HandleOnAdLeftApplication (object sender, EventArgs args) {
      Debug.Log ("HandleAdLeftApplication event received");
    }

    #endregion
  }
}
