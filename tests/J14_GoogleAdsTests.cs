using System.Reflection;
using GoogleMobileAds.Api;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J14_GoogleAdsTests : SceneTest {
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one.
    /// </summary>
    public J14_GoogleAdsTests() {
        AdStandIn.Shown.Clear();
        RewardBasedVideoAd.Instance.Destroy();
        // Sets _AdManager's private static loaded flag back to false through reflection.
        typeof(_AdManager).GetField("loaded", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
    }


    [Fact]
    public void J14_interstitial_then_rewarded_video_is_shown_and_its_reward_stored() {
        var ads = new GameObject("ads").AddComponent<_AdManager>();
        // Builds a rewarded-ad show that sends REWARD and writes the reward's type and amount into
        // the FSM variables named type and amount.
        ShowRewardedAd Show() => new ShowRewardedAd { eventReward = E("REWARD"), storeRewardedType = new FsmString("type"), storeRewardedAmount = new FsmFloat("amount") };
        // NoVideo tries to show a rewarded ad while none is loaded and finishes. Inter then
        // requests an interstitial while not playing, Load requests a rewarded ad, and Show waits
        // for REWARD. Done leads to Stale only if LOADED arrives later.
        var pm = Fsm(new GameObject("game"), State("NoVideo", Show()).On("FINISHED", "Inter"),
            State("Inter", new RequestInterstitialAd { _adManager = ads, isPlaying = false, adUnitId_Android = "inter" }).On("FINISHED", "Load"),
            State("Load", new RequestRewardedAd { eventLoaded = E("LOADED"), ifError = E("ERROR") }).On("LOADED", "Show"),
            State("Show", Show()).On("REWARD", "Done"),
            State("Done").On("LOADED", "Stale"), State("Stale"));
        pm.Fsm.Variables.StringVariables = new[] { new FsmString("type") };
        pm.Fsm.Variables.FloatVariables = new[] { new FsmFloat("amount") };
        // A second ad manager, which must be gone once the frames have run.
        var copy = new GameObject("ads").AddComponent<_AdManager>();
        new GameObject("rewarded").AddComponent<_RewardedAdManager>();
        Frames(2);
        Assert.Equal("Done", pm.Fsm.ActiveStateName);
        // Two ads are shown, the first being the interstitial's unit id.
        Assert.True(AdStandIn.Shown.Count == 2 && AdStandIn.Shown[0] == "inter");
        Assert.Equal("coins", pm.Fsm.Variables.StringVariables[0].Value);
        Assert.Equal(10f, pm.Fsm.Variables.FloatVariables[0].Value);
        Assert.True(ads != null && copy == null && RewardBasedVideoAd.Instance.IsLoaded());
        // Loading another rewarded ad after the reward sends no fresh LOADED to this FSM, so it
        // stays in Done.
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), "next");
        Assert.Equal("Done", pm.Fsm.ActiveStateName);
    }

    [Fact]
    public void J14_interstitial_loaded_in_play_waits_until_play_ends_and_a_failed_load_finishes() {
        var ads = new GameObject("ads").AddComponent<_AdManager>();
        var playing = new FsmBool("playing");
        RequestInterstitialAd Req(string id) => new RequestInterstitialAd { _adManager = ads, isPlaying = playing, adUnitId_Android = id };
        var pm = Fsm(new GameObject("game"), State("Req", Req("a")).On("FINISHED", "Show"),
            State("Show", new ShowInterstitialAd { _adManager = ads, isPlaying = playing }).On("FINISHED", "Play"),
            State("Play").On("GO", "Req2"), State("Req2", Req("b")).On("FINISHED", "Fail"),
            State("Fail", Req("")).On("FINISHED", "End"),
            State("End"));
        // The actions' FsmBool named playing reads this FSM variable, so changing the variable
        // below changes what the actions see.
        pm.Fsm.Variables.BoolVariables = new[] { new FsmBool("playing") { Value = true } };
        Frames(1);
        Assert.Equal("Play", pm.Fsm.ActiveStateName);
        // While playing, the first interstitial is only loaded, not shown, and the FSM still goes
        // on to Play.
        Assert.True(AdStandIn.Shown.Count == 0 && ads.Interstitial.IsLoaded());
        pm.Fsm.Variables.GetFsmBool("playing").Value = false;
        pm.Fsm.Event("GO");
        // With playing false, GO runs the FSM through Req2 and the failing empty-id request to End
        // within this one call.
        Assert.Equal("End", pm.Fsm.ActiveStateName);
        Assert.Equal(new[] { "a" }, AdStandIn.Shown);
        // Only "a" was ever shown, and no interstitial is left loaded.
        Assert.False(ads.Interstitial.IsLoaded());
    }

    [Fact]
    public void J14_banner_is_loaded_on_enter_and_destroyed_on_exit() {
        var banner = new GoogleRequestBannerAd { adUnitId_Android = "banner" };
        var pm = Fsm(new GameObject("game"), State("Banner", banner).On("GO", "Off"), State("Off"));
        Frames(1);
        // Reads the action's private bannerView field through reflection.
        var view = (BannerView)banner.GetType().GetField("bannerView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(banner);
        Assert.True(view.IsLoaded());
        pm.Fsm.Event("GO");
        // Leaving the Banner state destroys the banner, so it no longer reports loaded.
        Assert.False(view.IsLoaded());
    }
}
