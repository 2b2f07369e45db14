// Stand-in for the engine's Unity Ads package (UnityEngine.Advertisements), an ad service: EzAds
// names Advertisement in an alias only, and EzUnityAdsSupport has no members yet.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
