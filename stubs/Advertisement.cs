// A plain stand-in for the Unity Ads service, which is not here: Show prints the placement and
// reports Finished at once.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // Stand-in only: off plays a lost connection.
        public static bool ready = true;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            Console.WriteLine("ad shown: " + placementId);
            showOptions?.resultCallback(ShowResult.Finished);
        }
    }
}
