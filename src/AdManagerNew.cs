using UnityEngine.Advertisements;

/// <summary>
/// Shows the game's unrewarded ads when one is ready: Ads is the interstitial after a race, and
/// VideoAds the video ad on the main menu's Back button, shown the same way.
/// </summary>
public class AdManagerNew
{
    public static void Ads()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show(new ShowOptions());
        }
    }

    public static void VideoAds()
    {
        Ads();
    }
}
