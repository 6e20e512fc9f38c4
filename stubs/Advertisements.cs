// Stand-in for the ad service (UnityEngine.Advertisements): no ads are fetched; a shown ad is
// printed and a video reports that it was watched to the end.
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
        static bool initialized;

        public static bool isSupported => true;
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady() => initialized;
        internal static void Reset() { initialized = false; }

        public static void Show() { Console.WriteLine("Ad shown: interstitial"); }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad shown: " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
