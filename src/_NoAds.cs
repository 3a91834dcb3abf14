/*
 * Removes its own object once ad removal is recorded in PlayerPrefs. That happens at Start if the
 * key is nonzero, or right after a completed purchase sets it to 1.
 */
using UnityEngine;

public class _NoAds : MonoBehaviour {
	public string prefsNoAdsKey = "NoAds";
	// Use this for initialization
	void Start () {
		var a = PlayerPrefs.GetInt(prefsNoAdsKey);
		if(a != 0){
			Destroy(this.gameObject);
		}
	}
	
	public void OnPurchaseCompleted(){
		PlayerPrefs.SetInt(prefsNoAdsKey,1);
		// Save writes the prefs to disk right away instead of waiting for a normal quit.
		PlayerPrefs.Save();
		Debug.LogError("NoAds OnPurchaseCompleted");
		
		Destroy(this.gameObject);
	}
	
	public void OnPurchaseFailed(){
		Debug.LogError("OnPurchaseFailed: _NoAds");
	}
}
