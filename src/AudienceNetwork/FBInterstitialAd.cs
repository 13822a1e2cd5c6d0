/*
 * Declares two interstitial callback delegates: one with no arguments and one taking an error
 * string.
 */
namespace AudienceNetwork
{
    public delegate void FBInterstitialAdBridgeCallback();

    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
