// Stand-in for Unity Ads (UnityEngine.Advertisements): ready after Initialize; Show plays a blank ad
// to its end and answers the callback with Finished.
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
        static bool ready;

        public static void Initialize(string gameId) { ready = true; Console.WriteLine("Advertisement.Initialize " + gameId); }
        public static bool IsReady() { return ready; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine("Advertisement.Show " + zoneId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
