// Stand-in for the engine's ad service (UnityEngine.Advertisements), which is not rebuilt: it plays no ad;
// an ad is always ready, and each one shown is reported as watched to the end, unless a test's own call sets
// another result.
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
        // What each ad shown reports; only a test's own call sets another.
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady()
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback?.Invoke(result);
        }
    }
}
