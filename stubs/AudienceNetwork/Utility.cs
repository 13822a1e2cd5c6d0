// Stand-in for the ad network SDK's utility namespace, which src/AudienceNetwork/FBAdview.cs
// imports; nothing in it is used.
namespace AudienceNetwork.Utility
{
}
