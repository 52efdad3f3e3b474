// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): every placement is ready once the SDK is
// initialized, and showing it plays to the end at once (or fails, when a test's own call has set Fails).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool s_initialized;

        // Stand-in only: set by a test's own call (an ad that fails to play), never by the game or the host.
        public static bool Fails { get; set; }

        public static void Initialize(string gameId)
        {
            s_initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return s_initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = s_initialized && !Fails ? ShowResult.Finished : ShowResult.Failed;
            EngineHost.Out.WriteLine("[UnityAds] " + placementId + ": " + result);
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(result);
        }
    }
}
