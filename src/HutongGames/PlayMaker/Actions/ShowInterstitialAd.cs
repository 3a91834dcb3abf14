/*
 * Shows the interstitial held by the shared ad manager only if one exists, has loaded and
 * isPlaying is false. Otherwise it does nothing. It finishes immediately either way.
 */
namespace HutongGames.PlayMaker.Actions {
  using UnityEngine;
  using GoogleMobileAds.Api;

  public class ShowInterstitialAd : FsmStateAction {

    [RequiredField]
    public _AdManager _adManager;
    [RequiredField]
    public FsmBool isPlaying;

    public override void OnEnter () {
      InterstitialAd interstitial = _adManager.Interstitial;
      if (interstitial != null && interstitial.IsLoaded () && !isPlaying.Value)
        interstitial.Show ();

      Finish ();
    }

    public override void Reset () {
      _adManager = null;
    }
  }
}
