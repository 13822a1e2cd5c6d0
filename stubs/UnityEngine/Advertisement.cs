// Stand-in for the Unity Ads service: an ad shows until the host (the player) ends it with a
// result, which goes to the caller's callback; nothing is shown or paid for here.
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
        static ShowOptions showing;

        public static bool isShowing { get { return showing != null; } }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized && !isShowing;
        }

        public static void Show(ShowOptions options)
        {
            Console.WriteLine("ad showing");
            showing = options;
        }

        /// <summary>The host ends the ad now showing with this result.</summary>
        public static void End(ShowResult result)
        {
            ShowOptions options = showing;
            showing = null;
            Console.WriteLine("ad " + result.ToString().ToLowerInvariant());
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}
