// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api, legacy API): a plain
// stand-in of the ad service. No network: a load with an ad unit id succeeds, an empty id fails;
// a loaded ad shows once. Events are raised at once, on the caller's thread.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class Reward : EventArgs {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message { get; set; }
    }

    // What the three ad kinds share (not an SDK type).
    public abstract class AdStandIn {
        // Host-facing: the ad unit ids of the ads shown so far, in order.
        public static readonly List<string> Shown = new List<string>();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        // Nobody clicks a stand-in ad, so it never leaves the application.
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        internal string adUnitId;
        bool loaded;

        internal AdStandIn() { }

        internal void Load(AdRequest request) {
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid request: no ad unit id" });
        }

        public bool IsLoaded() { return loaded; }

        // Show of a loaded ad: OnAdOpening, what the ad kind adds, OnAdClosed.
        internal void Present() {
            if (!loaded) return;
            loaded = false;
            Shown.Add(adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Played();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void Played() { }

        public void Destroy() { loaded = false; }
    }

    public class InterstitialAd : AdStandIn {
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Load(request); }
        public void Show() { Present(); }
    }

    public class BannerView : AdStandIn {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Load(request); }
    }

    public class RewardBasedVideoAd : AdStandIn {
        // Stand-in settings: the reward a watched video gives.
        public static string RewardType = "coins";
        public static double RewardAmount = 10;

        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() { }

        public void LoadAd(AdRequest request, string adUnitId) { this.adUnitId = adUnitId; Load(request); }
        public void Show() { Present(); }

        internal override void Played() {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = RewardType, Amount = RewardAmount });
        }
    }
}
