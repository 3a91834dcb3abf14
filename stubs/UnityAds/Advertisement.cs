// Stand-in for Unity Ads (UnityEngine.Advertisements): a plain stand-in of the ad service. No network:
// after Initialize with a game id every placement is ready; results are called back at once.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement {
        // The host may set it back to false between runs.
        public static bool isInitialized { get; set; }
        // Host-facing: the placements shown so far, in order.
        public static readonly List<string> Shown = new List<string>();

        public static void Initialize(string gameId) {
            if (!string.IsNullOrEmpty(gameId)) isInitialized = true;
        }

        public static bool IsReady(string placementId) { return isInitialized; }

        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions showOptions) {
            var result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            if (result == ShowResult.Finished) Shown.Add(placementId);
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
