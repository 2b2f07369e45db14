/*
 * Holds the project's ad configuration as one asset: a nested block for Unity Ads game IDs per
 * platform and a nested block for AdMob app and ad unit IDs, targeting data and automatic reload
 * options. Code reads it through the static Instance property, which fetches the asset on demand
 * and caches it in a static field.
 */
using System;

using UnityEngine;
using QuickEngine.Core;

namespace Dalralia.Ads.Internal {

    [Serializable]
    public class AdsSettings : ScriptableObject {
        /// <summary>
        /// Per-platform switches and game IDs for Unity Ads; both platforms and test mode start
        /// enabled and both IDs start empty.
        /// </summary>
        [Serializable]
        public class UnityAdsSettings {
            public bool testMode = true;
            public bool useAndroid = true;
            public string androidGameID = string.Empty;
            public bool useIOS = true;
            public string iOSGameID = string.Empty;

            public UnityAdsSettings() { }
        }

        [Serializable]
        public class AdMobSettings {
            public string androidAppId;
            public string iosAppId;

            public bool enableBannerAds = true;
            public bool enableInterstitialAds = true;
            public bool enableRewardedVideoAds = true;

            public bool testMode = false;
            public string[] testDevices = new string[] { };
            public System.DateTime birthday = DateTime.MinValue;
            public AdMobExtras[] extras = new AdMobExtras[] { };
            public string[] keyWords = new string[] { };
            public TagForChildDirectedTreatment tagForChildDirectedTreatment = TagForChildDirectedTreatment.Unkown;
            public Gender gender = Gender.Unknown;

            public string androidBannerAdId;
            public string iosBannerAdId;
            public EzAdMobAdSize bannerAdSize;
            public EzAdMobAdPosition bannerAdPosition;
            public bool enableBannerAdAutomaticAdLoading = true;
            /// <summary>
            /// The attribute only limits values entered in the inspector to 2 to 30; the default of
            /// 3 lies inside that range, but a value assigned from code is not clamped by it.
            /// </summary>
            [Range(2, 30)]
            public float delayBetweenBannerAdLoadAttempts = 3;

            public string androidInterstitialAdId;
            public string iosInterstitialAdId;
            public bool showAdAfterLoading = true;
            public bool enableInterstitialAdAutomaticAdLoading = true;
            [Range(2, 30)]
            public float delayBetweenInterstitialAdLoadAttempts = 3;

            public string androidRewardedVideoAdId;
            public string iosRewardedVideoAdId;
            public bool enableRewardedVideoAdAutomaticAdLoading = true;
            [Range(2, 30)]
            public float delayBetweenRewardedVideoAdLoadAttempts = 3;

            /// <summary>
            /// Turns all three ad formats off, unlike the field initialisers, which enable them. It
            /// returns test mode, test devices, the child-directed tag, gender, birthday, extras
            /// and keywords to their initialiser values. App IDs, ad unit IDs, banner size and
            /// position, automatic loading flags and delays keep their current values.
            /// </summary>
            public void Reset() {
                enableBannerAds = false;
                enableInterstitialAds = false;
                enableRewardedVideoAds = false;

                testMode = false;
                testDevices = new string[] { };
                tagForChildDirectedTreatment = TagForChildDirectedTreatment.Unkown;
                gender = Gender.Unknown;
                birthday = DateTime.MinValue;
                extras = new AdMobExtras[] { };
                keyWords = new string[] { };
            }
        }

        #region Instance
        private static AdsSettings _instance;
        public static AdsSettings Instance {
            get {
                // The fetch runs only while the cached reference compares equal to null, so a
                // fetch that yields null is tried again on the next read instead of being
                // remembered.
                if (_instance == null) {
                    _instance = Q.GetResource<AdsSettings>("EZT/Ads/Settings/", "AdsSettings");
                }
                return _instance;
            }
        }
        #endregion

        public UnityAdsSettings unityAdsSettings;

        public AdMobSettings adMobSettings;

        public AdsSettings() { }
    }
}
