/*
 * Empty component; adding it makes Unity add an EzAds component too.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace Dalralia.Ads.Internal
{
    [RequireComponent(typeof(EzAds))]
    public class EzUnityAdsSupport : MonoBehaviour
    {
    }
}
