// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no video is played. Once
// Initialize is called it is ready, and Show reports Finished to the result callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static void Initialize(string appId, bool testMode = false) { isInitialized = true; }
        public static bool IsReady() { return isInitialized; }
        public static bool IsReady(string placementId) { return isInitialized; }
        public static void Show(string placementId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
        internal static void Reset() { isInitialized = false; }
    }
}
