/*
 * Drives the ads stubs through two PlayMaker graphs and a UI button, checking that a rewarded
 * video is shown only once ads are initialized and ready. Each test chains initialize,
 * readiness-check and show actions by events, runs frames, then reads the active state name and
 * the static Advertisement.Shown list of shown placements.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class J15_UnityAdsTests : SceneTest {
    /// <summary>
    /// Advertisement state is static, so each test starts uninitialized with an empty show log;
    /// otherwise one test's shows would carry into the next.
    /// </summary>
    public J15_UnityAdsTests() {
        Advertisement.isInitialized = false;
        Advertisement.Shown.Clear();
    }


    [Fact]
    public void J15_fsm_and_button_initialize_and_show_the_rewarded_video_only_when_ready() {
        var pm = Fsm(new GameObject("game"),
            State("Init", new UnityAdsInitialize { gameId = "123" }).On("FINISHED", "Check"),
            State("Check", new CheckIfUnityAdsReady { placementId = "rewardedVideo", eventIfReady = E("READY") }).On("READY", "Show"),
            State("Show", new ShowUnityRewardedAd { placementId = "rewardedVideo", eventFinished = E("DONE") }).On("DONE", "Reward"),
            State("Reward"));
        // A single frame is enough for Init, Check and Show to hand over by FINISHED, READY and
        // DONE and land in Reward.
        Frames(1);
        Assert.Equal("Reward", pm.Fsm.ActiveStateName);
        // Initialization is cleared before the button is added, yet its click still logs a second
        // rewardedVideo, so the button sets ads up on its own.
        Advertisement.isInitialized = false;
        var button = new GameObject("button").AddComponent<UnityAdsButton>().GetComponent<Button>();
        Frames(1);
        button.OnPointerClick(new PointerEventData());
        Assert.Equal(new[] { "rewardedVideo", "rewardedVideo" }, Advertisement.Shown);
        // Once ads are uninitialized again, the button turns non-interactable within one frame.
        Advertisement.isInitialized = false;
        Frames(1);
        Assert.False(button.interactable);
    }

    [Fact]
    public void J15_without_a_game_id_the_check_finishes_the_show_fails_and_every_frame_check_waits() {
        var pm = Fsm(new GameObject("game"),
            State("Init", new UnityAdsInitialize { gameId = "" }).On("FINISHED", "Check"),
            State("Check", new CheckIfUnityAdsReady { placementId = "p", eventIfReady = E("READY") }).On("FINISHED", "Show").On("READY", "Ready"),
            State("Show", new ShowUnityRewardedAd { placementId = "p", eventFailed = E("FAIL") }).On("FAIL", "Wait"),
            State("Wait", new CheckIfUnityAdsReady { placementId = "p", eventIfReady = E("READY"), everyFrame = true }).On("READY", "Ready"),
            State("Ready"));
        // An empty gameId leaves ads uninitialized, so Check sends FINISHED rather than READY,
        // Show sends FAIL without logging, and after three frames the graph polls in Wait.
        Frames(3);
        Assert.Equal("Wait", pm.Fsm.ActiveStateName);
        Assert.Empty(Advertisement.Shown);
        // Initializing from outside the FSM is seen by the everyFrame check in Wait on the next
        // frame.
        Advertisement.Initialize("123");
        Frames(1);
        Assert.Equal("Ready", pm.Fsm.ActiveStateName);
    }
}
