/*
 * Persistent holder for the shared interstitial. The first instance survives scene loads, and
 * later copies destroy themselves in Start.
 */
using UnityEngine;

public class _AdManager : MonoBehaviour {

  private static bool loaded = false;

  public GoogleMobileAds.Api.InterstitialAd Interstitial { get; set; }

  void Start () {
    if (loaded) {
      Destroy (gameObject);
    } else {
      loaded = true;
      DontDestroyOnLoad (gameObject);
    }
  }
}
