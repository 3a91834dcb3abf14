/*
 * Checks that _NoAds survives a failed purchase, destroys itself once a purchase completes, and
 * stores that fact in PlayerPrefs under prefsNoAdsKey, so a later instance with the same key
 * removes itself at start.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class J16_NoAdsTests : SceneTest {
    [Fact]
    public void J16_NoAds_stays_until_bought_then_is_gone_at_every_later_start() {
        string path = Path.GetTempFileName();
        PlayerPrefs.Path = path;
        var ads = new GameObject("ads").AddComponent<_NoAds>();
        Frames(2);
        ads.OnPurchaseFailed();
        Frames(1);
        Assert.True(ads != null);
        ads.OnPurchaseCompleted();
        Frames(1);
        Assert.True(ads == null);
        // Reusing the same prefs file stands for a fresh start; the instance keyed Other finds no
        // stored purchase and stays.
        PlayerPrefs.Path = path;
        var next = new GameObject("ads").AddComponent<_NoAds>();
        var other = new GameObject("other").AddComponent<_NoAds>();
        other.prefsNoAdsKey = "Other";
        Frames(1);
        Assert.True(next == null && other != null);
    }
}
