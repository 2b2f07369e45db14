using System;
using UnityEngine;
using GoogleMobileAds.Api;
using Dalralia.Ads.Internal;

namespace Dalralia.Ads.Internal
{
    [RequireComponent(typeof(EzAds))]
    public class EzAdMobSupport : MonoBehaviour
    {
        #region Variables

        private AdsSettings.AdMobSettings adMobSettings;

        private string appId = string.Empty;

        private AdRequest adReq;

        private bool isInitialized = false;

        public EzAdMobBannerAd bannerAd = new EzAdMobBannerAd();
        public EzAdMobInterstitialAd interstitialAd = new EzAdMobInterstitialAd();
        public EzAdMobRewardedVideoAd rewardedVideoAd = new EzAdMobRewardedVideoAd();

        #endregion
        #region Main

        public void Initialize()
        {
            if (!ValidatePlatform())
            {
                return;
            }

            if (isInitialized)
            {
                return;
            }
            isInitialized = true;

            if (string.IsNullOrEmpty(AdsSettings.Instance.adMobSettings.androidAppId))
            {
                EzAds.Instance.ErrorMessage("No App ID has been configured for Android!");
                isInitialized = false;
                return;
            }
            else
            {
                appId = AdsSettings.Instance.adMobSettings.androidAppId.Trim();
            }

            MobileAds.Initialize(appId);

            adMobSettings = EzAds.Instance.AdMobSettings;

            int i;

            AdRequest.Builder adReqBuilder = new AdRequest.Builder();

            if (adMobSettings.testMode)
            {
                adReqBuilder.AddTestDevice("SIMULATOR");

                for (i = 0; i < adMobSettings.testDevices.Length; i++)
                {
                    adReqBuilder.AddTestDevice(adMobSettings.testDevices[i]);
                }
            }

            if (adMobSettings.tagForChildDirectedTreatment != TagForChildDirectedTreatment.Unspecified)
            {
                adReqBuilder.TagForChildDirectedTreatment(adMobSettings.tagForChildDirectedTreatment == TagForChildDirectedTreatment.True);
            }

            if (adMobSettings.gender != Gender.Unknown)
            {
                adReqBuilder.SetGender((GoogleMobileAds.Api.Gender)adMobSettings.gender);
            }

            if (adMobSettings.birthday != DateTime.MinValue)
            {
                adReqBuilder.SetBirthday(adMobSettings.birthday);
            }

            for (i = 0; i < adMobSettings.extras.Length; i++)
            {
                adReqBuilder.AddExtra(adMobSettings.extras[i].key, adMobSettings.extras[i].value);
            }

            for (i = 0; i < adMobSettings.keyWords.Length; i++)
            {
                adReqBuilder.AddKeyword(adMobSettings.keyWords[i]);
            }

            adReq = adReqBuilder.Build();

            if (adMobSettings.enableBannerAds)
            {
                bannerAd.Initialize(adReq);
            }
            else
            {
                EzAds.Instance.DebugMessage("AdMob banner ads are disabled, skipping...");
                bannerAd = null;
            }

            if (adMobSettings.enableInterstitialAds)
            {
                interstitialAd.Initialize(adReq);
            }
            else
            {
                EzAds.Instance.DebugMessage("AdMob interstitial ads are disabled, skipping...");
                interstitialAd = null;
            }

            if (adMobSettings.enableRewardedVideoAds)
            {
                rewardedVideoAd.Initialize(adReq);
            }
            else
            {
                EzAds.Instance.DebugMessage("AdMob rewarded video ads are disabled, skipping...");
                rewardedVideoAd = null;
            }

            EzAds.Instance.DebugMessage("Initialization successful.");
        }

        #endregion
        #region Helpers

        public bool IsInitialized() { return isInitialized; }

        public void LoadBannerAd()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return;
            }

            if (!adMobSettings.enableBannerAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure banner ads before using them!");
                return;
            }

            bannerAd.LoadBannerAdImmediately();
        }

        public void ShowBannerAd()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return;
            }

            if (!adMobSettings.enableBannerAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure banner ads before using them!");
                return;
            }

            bannerAd.Show();
        }

        public void HideBannerAd()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return;
            }

            if (!adMobSettings.enableBannerAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure banner ads before using them!");
                return;
            }

            bannerAd.Hide();
        }

        public void LoadInterstitialAd()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return;
            }

            if (!adMobSettings.enableInterstitialAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure interstitial ads before using them!");
                return;
            }

            interstitialAd.LoadInterstitialAdImmediately();
        }

        public bool InterstitialAdIsLoaded()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return false;
            }

            if (!adMobSettings.enableInterstitialAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure interstitial ads before using them!");
                return false;
            }

            return interstitialAd.IsLoaded();
        }

        public void ShowInterstitialAd()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return;
            }

            if (!adMobSettings.enableInterstitialAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure interstitial ads before using them!");
                return;
            }

            interstitialAd.Show();
        }

        public void LoadRewardedVideoAd()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return;
            }

            if (!adMobSettings.enableRewardedVideoAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure rewarded video ads before using them!");
                return;
            }

            rewardedVideoAd.LoadRewardedVideoAdImmediately();
        }

        public bool RewardedVideoAdIsLoaded()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return false;
            }

            if (!adMobSettings.enableRewardedVideoAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure rewarded video ads before using them!");
                return false;
            }

            return rewardedVideoAd.IsLoaded();
        }

        public void ShowRewardedVideoAd()
        {
            if (!isInitialized)
            {
                EzAds.Instance.ErrorMessage("Before using EzAds please initialize it or enable auto-initialization!");
                return;
            }

            if (!adMobSettings.enableRewardedVideoAds)
            {
                EzAds.Instance.ErrorMessage("Please enable and configure rewarded video ads before using them!");
                return;
            }

            rewardedVideoAd.Show();
        }

        #endregion
        #region Utilities

        private bool ValidatePlatform()
        {
#if UNITY_ANDROID

#else
            EzAds.Instance.ErrorMessage("This plugin activates only for the Android platform!");
            EzAds.Instance.RemoveComponent();
            return false;
#endif
            return true;
        }

        #endregion
    }
}
