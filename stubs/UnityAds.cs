// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): a video is ready once initialized
// and while none is on screen, and stays on screen until the viewer ends it.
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
        static bool initialized, testMode;
        static ShowOptions showing;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Advertisement.testMode = testMode;
        }

        public static bool IsReady() => initialized && showing == null;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showing = showOptions;
            Console.WriteLine(testMode ? "test video ad on screen" : "video ad on screen");
        }

        // The viewer ends the video on screen as Finished, Skipped or Failed.
        public static void End(ShowResult result)
        {
            var options = showing;
            if (options == null) return;
            showing = null;
            Console.WriteLine("video ad gone");
            options.resultCallback?.Invoke(result);
        }
    }
}
