using UnityEngine;
using AudienceNetwork.Utility;

namespace AudienceNetwork
{
    /// <summary>
    /// Public ad view callbacks carry no id. The error form passes a message.
    /// </summary>
    public delegate void FBAdViewBridgeErrorCallback(string error);

    public delegate void FBAdViewBridgeCallback();

    /// <summary>
    /// The internal forms add a uniqueId that marks which ad view the event belongs to.
    /// </summary>
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    /// <summary>
    /// The numbers are explicit, so reordering the members does not change their values.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The position of the ad view will be manually managed by you
        /// </summary>
        CUSTOM = 0,

        /// <summary>
        /// The ad view is positioned at the top of the screen
        /// </summary>
        TOP = 1,

        /// <summary>
        /// The ad view is positioned at the bottom of the screen
        /// </summary>
        BOTTOM = 2
    }

    /// <summary>
    /// Also numbered explicitly. The number in each name is the height, and the full sizes are in
    /// the summaries.
    /// </summary>
    public enum AdSize
    {
        /// <summary>
        /// The size of ad banner is 320x50
        /// </summary>
        BANNER_HEIGHT_50 = 0,

        /// <summary>
        /// The size of ad banner is 320x90
        /// </summary>
        BANNER_HEIGHT_90 = 1,

        /// <summary>
        /// The size of the ad is 300x250
        /// </summary>
        RECTANGLE_HEIGHT_250 = 2
    }
}
