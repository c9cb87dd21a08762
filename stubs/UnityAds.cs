// A plain stand-in for Unity Ads, an ad service that can't be had here: only what AdsController calls. A shown
// ad is watched to its end before Show returns; nothing is fetched or drawn.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static string gameId { get; private set; }
        public static bool testMode { get; private set; }
        public static bool isShowing { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
        }

        // Any placement, the default (null) one too, is ready once Unity Ads has a game id.
        public static bool IsReady(string placementId) => !string.IsNullOrEmpty(gameId);

        public static void Show(string placementId, ShowOptions options)
        {
            isShowing = true;
            options.resultCallback(ShowResult.Finished);
            isShowing = false;
        }
    }
}
