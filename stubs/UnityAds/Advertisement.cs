// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): every placement is ready once the SDK is
// initialized, and showing it plays to the end at once.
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
            ShowResult result = s_initialized ? ShowResult.Finished : ShowResult.Failed;
            EngineHost.Out.WriteLine("[UnityAds] " + placementId + ": " + result);
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(result);
        }
    }
}
