// Stand-in for UnityEngine.Advertisements (Unity Ads): ready once initialized; Show answers with the result the host set for the next ad.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause { get; set; }
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>How the next video ad ends; the host's `ad` command sets it.</summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool isReady() { return initialized; }
        public static bool isReady(string zoneId) { return initialized; }
        public static void Show() { Show(null, null); }
        public static void Show(string zoneId) { Show(zoneId, null); }

        public static void Show(string zoneId, ShowOptions options)
        {
            ShowResult result = NextResult;
            NextResult = ShowResult.Finished;
            Debug.Log("ad: " + (zoneId ?? "video") + " " + result);
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }

        internal static void Reset() { initialized = false; NextResult = ShowResult.Finished; }
    }
}
