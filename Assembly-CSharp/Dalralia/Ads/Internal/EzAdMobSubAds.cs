/*
 * Wraps the three AdMob formats (banner, interstitial and rewarded video), together with small
 * serializable settings types that turn editor choices into AdMob sizes, positions and request
 * extras. Each wrapper's Initialize reads its Android ad unit ID from AdsSettings, stores the
 * shared AdRequest and, when automatic loading is on, loads at once. AdMob callbacks are logged
 * through EzAds and passed on to public UnityEvents. With automatic loading on, a failed load
 * schedules a retry through EzAds.Instance.Invoke after the clamped delay. Initialize must run
 * before any load, because every load reuses the stored ID and request.
 */
using UnityEngine;
using UnityEngine.Events;
using GoogleMobileAds.Api;

namespace Dalralia.Ads.Internal
{
    /// <summary>
    /// Wraps one AdMob banner view; Show and Hide do nothing until a load has created the view.
    /// </summary>
    [System.Serializable]
    public class EzAdMobBannerAd
    {
        #region Variables

        /// <summary>
        /// Listeners here receive each banner callback after its debug line. The failure event
        /// fires both for AdMob failures and for the no-connection case this class detects itself.
        /// </summary>
        public UnityEvent OnBannerAdLoaded;
        public UnityEvent OnBannerAdFailedToLoad;
        public UnityEvent OnBannerAdOpening;
        public UnityEvent OnBannerAdClosed;
        public UnityEvent OnBannerAdLeavingApplication;

        /// <summary>
        /// Stays empty until Initialize finds a configured ID. The stored value is trimmed, so
        /// surrounding whitespace in the settings never reaches AdMob.
        /// </summary>
        private string adUnitId = string.Empty;

        /// <summary>
        /// Set once by Initialize and reused unchanged for every load and retry.
        /// </summary>
        private AdRequest adReq;
        /// <summary>
        /// Null until the first online load; each later load destroys it and replaces it.
        /// </summary>
        private BannerView bannerAd;

        #endregion
        /// <summary>
        /// Reads everything from AdsSettings.Instance, so the settings must exist first. On a
        /// missing ID it logs an error and returns before storing the request, so adUnitId stays
        /// empty and adReq unset.
        /// </summary>
        public void Initialize(AdRequest request)
        {
            if (AdsSettings.Instance.adMobSettings.enableBannerAdAutomaticAdLoading)
            {
                // Clamps the retry delay to 2–30 seconds and writes it back into the shared
                // settings: 0.5 becomes 2 and 45 becomes 30. This happens only with auto-loading
                // on, the only case in which the failure handler uses the delay.
                AdsSettings.Instance.adMobSettings.delayBetweenBannerAdLoadAttempts = Mathf.Clamp(AdsSettings.Instance.adMobSettings.delayBetweenBannerAdLoadAttempts, 2f, 30f);
            }

            if (string.IsNullOrEmpty(AdsSettings.Instance.adMobSettings.androidBannerAdId))
            {
                EzAds.Instance.ErrorMessage("No Ad unit ID has been configured for the Android banner ad!");
                return;
            }
            else
            {
                adUnitId = AdsSettings.Instance.adMobSettings.androidBannerAdId.Trim();
            }

            adReq = request;

            if (AdsSettings.Instance.adMobSettings.enableBannerAdAutomaticAdLoading)
            {
                // First load. Later loads come from the failure retry or from explicit calls.
                LoadBannerAdImmediately();
            }
        }

        /// <summary>
        /// Builds a new BannerView on every call instead of reloading the old one, so size and
        /// position settings are read again each time.
        /// </summary>
        public void LoadBannerAdImmediately()
        {
            EzAds.Instance.DebugMessage("Attempting to load a banner ad.");

            // Going offline is routed through the same failure handler as an AdMob failure, so
            // listeners and the auto-retry react to it. No view is created or destroyed in that
            // case.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                AdFailedToLoadEventArgs AFTLEA = new AdFailedToLoadEventArgs();
                AFTLEA.Message = "No internet connection.";
                BannerAd_OnAdFailedToLoad(null, AFTLEA);
                return;
            }

            if (bannerAd != null)
            {
                // Detaching before Destroy means the old view's callbacks no longer reach this
                // wrapper's events.
                bannerAd.OnAdLoaded -= BannerAd_OnAdLoaded;
                bannerAd.OnAdFailedToLoad -= BannerAd_OnAdFailedToLoad;
                bannerAd.OnAdOpening -= BannerAd_OnAdOpening;
                bannerAd.OnAdClosed -= BannerAd_OnAdClosed;
                bannerAd.OnAdLeavingApplication -= BannerAd_OnAdLeavingApplication;
                bannerAd.Destroy();
            }

            // Custom places the banner at the x and y fields. Every other choice goes through
            // GetAdPositionForAdMob.
            if (AdsSettings.Instance.adMobSettings.bannerAdPosition.adPosition == EzAdMobAdPositionEnum.Custom)
            {
                bannerAd = new BannerView(adUnitId, AdsSettings.Instance.adMobSettings.bannerAdSize.GetAdSizeForAdMob(), AdsSettings.Instance.adMobSettings.bannerAdPosition.x, AdsSettings.Instance.adMobSettings.bannerAdPosition.y);
            }
            else
            {
                bannerAd = new BannerView(adUnitId, AdsSettings.Instance.adMobSettings.bannerAdSize.GetAdSizeForAdMob(), AdsSettings.Instance.adMobSettings.bannerAdPosition.GetAdPositionForAdMob());
            }

            // Handlers are attached before LoadAd so that no callback from this load arrives
            // before they are in place.
            bannerAd.OnAdLoaded += BannerAd_OnAdLoaded;
            bannerAd.OnAdFailedToLoad += BannerAd_OnAdFailedToLoad;
            bannerAd.OnAdOpening += BannerAd_OnAdOpening;
            bannerAd.OnAdClosed += BannerAd_OnAdClosed;
            bannerAd.OnAdLeavingApplication += BannerAd_OnAdLeavingApplication;
            bannerAd.LoadAd(adReq);

            // Visibility is set straight after LoadAd is called, not from the loaded callback.
            if (AdsSettings.Instance.adMobSettings.showAdAfterLoading)
            {
                bannerAd.Show();
            }
            else
            {
                bannerAd.Hide();
            }
        }

        public void Show()
        { 
            if (bannerAd != null)
            {
                EzAds.Instance.DebugMessage("Showing the banner ad.");
                bannerAd.Show();
            }
            else
            {
                EzAds.Instance.DebugMessage("Tried showing the banner ad, but it is not loaded.");
            }
        }

        public void Hide(){ 
            if (bannerAd != null)
            {
                EzAds.Instance.DebugMessage("Hiding the banner ad.");
                bannerAd.Hide();
            }
            else
            {
                EzAds.Instance.DebugMessage("Tried hiding the banner ad, but it is not loaded.");
            }
        }

        /// <summary>
        /// A delay of zero loads at once. Any other value uses Unity's MonoBehaviour.Invoke on
        /// EzAds, which looks up the method by the string name BannerAdLoad, so that name must
        /// match a method on EzAds.
        /// </summary>
        private void LoadBannerAdWithDelay(float delay = 0f)
        {
            if (delay == 0f)
            {
                LoadBannerAdImmediately();
            }
            else
            {
                EzAds.Instance.Invoke("BannerAdLoad", delay);
            }
        }

        private void BannerAd_OnAdLoaded(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Banner ad callback: ad loaded.");
            OnBannerAdLoaded.Invoke();
        }

        /// <summary>
        /// Called by AdMob and also directly, with a null sender, when offline. With auto-loading
        /// on, each failure schedules BannerAdLoad after the clamped delay. For example, a
        /// configured delay of 1 was clamped to 2, so the retry fires 2 seconds later.
        /// </summary>
        private void BannerAd_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
        {
            EzAds.Instance.DebugMessage("Banner ad callback: ad failed to load. Reason: " + e.Message);
            OnBannerAdFailedToLoad.Invoke();

            if (AdsSettings.Instance.adMobSettings.enableBannerAdAutomaticAdLoading)
            {
                LoadBannerAdWithDelay(AdsSettings.Instance.adMobSettings.delayBetweenBannerAdLoadAttempts);
            }
        }

        private void BannerAd_OnAdOpening(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Banner ad callback: ad opening.");
            OnBannerAdOpening.Invoke();
        }

        private void BannerAd_OnAdClosed(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Banner ad callback: ad closed.");
            OnBannerAdClosed.Invoke();
        }

        private void BannerAd_OnAdLeavingApplication(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Banner ad callback: ad leaving application.");
            OnBannerAdLeavingApplication.Invoke();
        }
    }

    ///////////////////

    [System.Serializable]
    public class AdMobExtras
    {
        #region Variables

        /// <summary>
        /// One key–value pair that EzAdMobSupport passes to AdRequest.Builder.AddExtra when it
        /// builds the shared request.
        /// </summary>
        public string key;
        public string value;

        #endregion

        /// <summary>
        /// Starts both strings empty rather than null.
        /// </summary>
        public AdMobExtras()
        {
            key = string.Empty;
            value = string.Empty;
        }
    }

    ///////////////////

    [System.Serializable]
    public class EzAdMobAdSize
    {
        #region Variables

        /// <summary>
        /// Selects a predefined AdMob size. Width and height are read only for CustomSize or a
        /// value with no case.
        /// </summary>
        public EzAdMobAdSizeEnum adSize;
        public int width;
        public int height;

        #endregion

        /// <summary>
        /// Maps the enum to AdMob's predefined sizes. CustomSize and any unmapped value build
        /// AdSize(width, height), so width 300 and height 100 give a 300×100 ad.
        /// </summary>
        public AdSize GetAdSizeForAdMob()
        {
            switch (adSize)
            {
                case EzAdMobAdSizeEnum.Banner:
                    return AdSize.Banner;
                case EzAdMobAdSizeEnum.MediumRectangle:
                    return AdSize.MediumRectangle;
                case EzAdMobAdSizeEnum.IABBanner:
                    return AdSize.IABBanner;
                case EzAdMobAdSizeEnum.Leaderboard:
                    return AdSize.Leaderboard;
                case EzAdMobAdSizeEnum.SmartBanner:
                    return AdSize.SmartBanner;
                case EzAdMobAdSizeEnum.CustomSize:
                    return new AdSize(width, height);
                default:
                    return new AdSize(width, height);
            }
        }

        /// <summary>
        /// Static lookup of the fixed dimensions for the given enum value. SmartBanner and
        /// CustomSize have none here and return Vector2.zero, so a caller must read zero as "no
        /// fixed size" and not as a real size.
        /// </summary>
        public static Vector2 GetAdWidthAndHeight(EzAdMobAdSizeEnum adSize)
        {
            switch (adSize)
            {
                case EzAdMobAdSizeEnum.Banner:
                    return new Vector2(320f, 50f);
                case EzAdMobAdSizeEnum.MediumRectangle:
                    return new Vector2(300f, 250f);
                case EzAdMobAdSizeEnum.IABBanner:
                    return new Vector2(468f, 60f);
                case EzAdMobAdSizeEnum.Leaderboard:
                    return new Vector2(728f, 90f);
                case EzAdMobAdSizeEnum.SmartBanner:
                    return Vector2.zero;
                case EzAdMobAdSizeEnum.CustomSize:
                    return Vector2.zero;
                default:
                    return Vector2.zero;
            }
        }
    }

    ///////////////////

    [System.Serializable]
    public class EzAdMobAdPosition
    {
        #region Variables

        /// <summary>
        /// Defaults to Bottom. x and y are read only when Custom is chosen, and then by the banner
        /// load, not by GetAdPositionForAdMob.
        /// </summary>
        public EzAdMobAdPositionEnum adPosition = EzAdMobAdPositionEnum.Bottom;
        public int x;
        public int y;

        #endregion

        /// <summary>
        /// Custom has no case here and falls through to Bottom, as any unmapped value does. The
        /// banner load avoids this by checking for Custom first.
        /// </summary>
        public AdPosition GetAdPositionForAdMob()
        {
            switch (adPosition)
            {
                case EzAdMobAdPositionEnum.Top:
                    return AdPosition.Top;
                case EzAdMobAdPositionEnum.Bottom:
                    return AdPosition.Bottom;
                case EzAdMobAdPositionEnum.TopLeft:
                    return AdPosition.TopLeft;
                case EzAdMobAdPositionEnum.TopRight:
                    return AdPosition.TopRight;
                case EzAdMobAdPositionEnum.BottomLeft:
                    return AdPosition.BottomLeft;
                case EzAdMobAdPositionEnum.BottomRight:
                    return AdPosition.BottomRight;
                case EzAdMobAdPositionEnum.Center:
                    return AdPosition.Center;
                default:
                    return AdPosition.Bottom;
            }
        }
    }

    //////////////////

    [System.Serializable]
    public class EzAdMobInterstitialAd
    {
        #region Variables

        /// <summary>
        /// Same relay as the banner events. The failure event also fires for the locally detected
        /// offline case.
        /// </summary>
        public UnityEvent OnInterstitialAdLoaded;
        public UnityEvent OnInterstitialAdFailedToLoad;
        public UnityEvent OnInterstitialAdOpening;
        public UnityEvent OnInterstitialAdClosed;
        public UnityEvent OnInterstitialAdLeavingApplication;

        private string adUnitId = string.Empty;

        private AdRequest adReq;
        /// <summary>
        /// Replaced by a new InterstitialAd on every online load. IsLoaded and Show check for null
        /// because no load may have run yet.
        /// </summary>
        private InterstitialAd interstitialAd;

        #endregion
        /// <summary>
        /// Same steps as the banner's Initialize, using the interstitial ID and delay settings.
        /// </summary>
        public void Initialize(AdRequest request)
        {
            if (AdsSettings.Instance.adMobSettings.enableInterstitialAdAutomaticAdLoading)
            {
                AdsSettings.Instance.adMobSettings.delayBetweenInterstitialAdLoadAttempts = Mathf.Clamp(AdsSettings.Instance.adMobSettings.delayBetweenInterstitialAdLoadAttempts, 2f, 30f);
            }

            if (string.IsNullOrEmpty(AdsSettings.Instance.adMobSettings.androidInterstitialAdId))
            {
                EzAds.Instance.ErrorMessage("No Ad unit ID has been configured for the Android interstitial ad!");
                return;
            }
            else
            {
                adUnitId = AdsSettings.Instance.adMobSettings.androidInterstitialAdId.Trim();
            }

            adReq = request;

            if (AdsSettings.Instance.adMobSettings.enableInterstitialAdAutomaticAdLoading)
            {
                LoadInterstitialAdImmediately();
            }
        }

        /// <summary>
        /// Unlike the banner load, it neither shows nor hides the ad; showing is left to Show once
        /// IsLoaded is true.
        /// </summary>
        public void LoadInterstitialAdImmediately()
        {
            EzAds.Instance.DebugMessage("Attempting to load an interstitial ad.");

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                AdFailedToLoadEventArgs AFTLEA = new AdFailedToLoadEventArgs();
                AFTLEA.Message = "No internet connection.";
                InterstitialAd_OnAdFailedToLoad(null, AFTLEA);
                return;
            }

            // The old ad is unhooked and destroyed before it is replaced, so only the newest ad
            // drives the events.
            if (interstitialAd != null)
            {
                interstitialAd.OnAdLoaded -= InterstitialAd_OnAdLoaded;
                interstitialAd.OnAdFailedToLoad -= InterstitialAd_OnAdFailedToLoad;
                interstitialAd.OnAdOpening -= InterstitialAd_OnAdOpening;
                interstitialAd.OnAdClosed -= InterstitialAd_OnAdClosed;
                interstitialAd.OnAdLeavingApplication -= InterstitialAd_OnAdLeavingApplication;
                interstitialAd.Destroy();
            }

            interstitialAd = new InterstitialAd(adUnitId);

            interstitialAd.OnAdLoaded += InterstitialAd_OnAdLoaded;
            interstitialAd.OnAdFailedToLoad += InterstitialAd_OnAdFailedToLoad;
            interstitialAd.OnAdOpening += InterstitialAd_OnAdOpening;
            interstitialAd.OnAdClosed += InterstitialAd_OnAdClosed;
            interstitialAd.OnAdLeavingApplication += InterstitialAd_OnAdLeavingApplication;

            interstitialAd.LoadAd(adReq);
        }

        /// <summary>
        /// False while no ad object exists, otherwise whatever AdMob reports for it. Callers can
        /// poll this before calling Show.
        /// </summary>
        public bool IsLoaded()
        {
            return interstitialAd != null && interstitialAd.IsLoaded();
        }

        /// <summary>
        /// Checks readiness itself, so calling it too early only logs a message.
        /// </summary>
        public void Show()
        {
            if (interstitialAd != null && interstitialAd.IsLoaded())
            {
                EzAds.Instance.DebugMessage("Showing the interstitial ad.");
                interstitialAd.Show();
            }
            else
            {
                EzAds.Instance.DebugMessage("Tried showing the interstitial ad, but it is not loaded.");
            }
        }
      
        /// <summary>
        /// Same zero-or-Invoke rule as the banner, here naming the EzAds method InterstitialAdLoad.
        /// </summary>
        private void LoadInterstitialAdWithDelay(float delay = 0f)
        {
            if (delay == 0f)
            {
                LoadInterstitialAdImmediately();
            }
            else
            {
                EzAds.Instance.Invoke("InterstitialAdLoad", delay);
            }
        }

        private void InterstitialAd_OnAdLoaded(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Interstitial ad callback: ad loaded.");
            OnInterstitialAdLoaded.Invoke();
        }

        /// <summary>
        /// With auto-loading on, each failure, the offline case included, schedules
        /// InterstitialAdLoad after the clamped delay.
        /// </summary>
        private void InterstitialAd_OnAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs e)
        {
            EzAds.Instance.DebugMessage("Interstitial ad callback: ad failed to load. Reason: " + e.Message);
            OnInterstitialAdFailedToLoad.Invoke();

            if (AdsSettings.Instance.adMobSettings.enableInterstitialAdAutomaticAdLoading)
            {
                LoadInterstitialAdWithDelay(AdsSettings.Instance.adMobSettings.delayBetweenInterstitialAdLoadAttempts);
            }
        }

        private void InterstitialAd_OnAdOpening(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Interstitial ad callback: ad opening.");
            OnInterstitialAdOpening.Invoke();
        }

        /// <summary>
        /// With auto-loading on, a close builds a new ad at once, so the next Show need not wait
        /// for a retry.
        /// </summary>
        private void InterstitialAd_OnAdClosed(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Interstitial ad callback: ad closed.");
            OnInterstitialAdClosed.Invoke();
            if (AdsSettings.Instance.adMobSettings.enableInterstitialAdAutomaticAdLoading)
            {
                LoadInterstitialAdImmediately();
            }
        }

        private void InterstitialAd_OnAdLeavingApplication(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Interstitial ad callback: ad leaving application.");
            OnInterstitialAdLeavingApplication.Invoke();
        }
    }

    ///////////////////

    [System.Serializable]
    public class EzAdMobRewardedVideoAd
    {
        #region Variables

        /// <summary>
        /// Adds Started and Rewarded to the five events the other formats relay.
        /// </summary>
        public UnityEvent OnRewardedVideoAdLoaded;
        public UnityEvent OnRewardedVideoAdFailedToLoad;
        public UnityEvent OnRewardedVideoAdOpening;
        public UnityEvent OnRewardedVideoAdStarted;
        public UnityEvent OnRewardedVideoAdRewarded;
        public UnityEvent OnRewardedVideoAdClosed;
        public UnityEvent OnRewardedVideoAdLeavingApplication;

        private string adUnitId = string.Empty;

        private AdRequest adReq;
        /// <summary>
        /// Holds AdMob's shared RewardBasedVideoAd singleton, not an object of its own. This class
        /// never destroys or replaces it.
        /// </summary>
        private RewardBasedVideoAd rewardedVideoAd;

        #endregion
        /// <summary>
        /// Unlike the other two formats, it attaches its handlers here and not on each load,
        /// because every load reuses the same singleton.
        /// </summary>
        public void Initialize(AdRequest request)
        {
            if (AdsSettings.Instance.adMobSettings.enableRewardedVideoAdAutomaticAdLoading)
            {
                AdsSettings.Instance.adMobSettings.delayBetweenRewardedVideoAdLoadAttempts = Mathf.Clamp(AdsSettings.Instance.adMobSettings.delayBetweenRewardedVideoAdLoadAttempts, 2f, 30f);
            }

            if (string.IsNullOrEmpty(AdsSettings.Instance.adMobSettings.androidRewardedVideoAdId))
            {
                EzAds.Instance.ErrorMessage("No Ad unit ID has been configured for the Android rewarded video ad!");
                return;
            }
            else
            {
                adUnitId = AdsSettings.Instance.adMobSettings.androidRewardedVideoAdId.Trim();
            }

            // On a missing ad unit ID this line is never reached, so the singleton stays unset: loads
            // then fail, IsLoaded answers false and Show does nothing.
            rewardedVideoAd = RewardBasedVideoAd.Instance;
            rewardedVideoAd.OnAdLoaded += RewardedVideoAd_OnAdLoaded;
            rewardedVideoAd.OnAdFailedToLoad += RewardedVideoAd_OnAdFailedToLoad;
            rewardedVideoAd.OnAdOpening += RewardedVideoAd_OnAdOpening;
            rewardedVideoAd.OnAdStarted += RewardedVideoAd_OnAdStarted;
            rewardedVideoAd.OnAdRewarded += RewardedVideoAd_OnAdRewarded;
            rewardedVideoAd.OnAdClosed += RewardedVideoAd_OnAdClosed;
            rewardedVideoAd.OnAdLeavingApplication += RewardedVideoAd_OnAdLeavingApplication;

            adReq = request;

            if (AdsSettings.Instance.adMobSettings.enableRewardedVideoAdAutomaticAdLoading)
            {
                LoadRewardedVideoAdImmediately();
            }
        }

        /// <summary>
        /// Passes the stored request and ad unit ID on every call, since the singleton is not tied
        /// to a single ID.
        /// </summary>
        public void LoadRewardedVideoAdImmediately()
        {
            EzAds.Instance.DebugMessage("Attempting to load a rewarded video ad.");

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                AdFailedToLoadEventArgs AFTLEA = new AdFailedToLoadEventArgs();
                AFTLEA.Message = "No internet connection.";
                RewardedVideoAd_OnAdFailedToLoad(null, AFTLEA);
                return;
            }

            // Reported through the failure handler with its own message. With auto-loading on,
            // that also schedules RewardedVideoAdLoad.
            if (rewardedVideoAd == null)
            {
                AdFailedToLoadEventArgs AFTLEA = new AdFailedToLoadEventArgs();
                AFTLEA.Message = "No Ad unit ID has been configured.";
                RewardedVideoAd_OnAdFailedToLoad(null, AFTLEA);
                return;
            }

            rewardedVideoAd.LoadAd(adReq, adUnitId);
        }

        public bool IsLoaded()
        {
            // Returns false if Initialize returned before the singleton was assigned.
            return rewardedVideoAd != null && rewardedVideoAd.IsLoaded();
        }

        /// <summary>
        /// Checks readiness first, as the interstitial does, and only logs when nothing is loaded.
        /// </summary>
        public void Show()
        {
            if (rewardedVideoAd != null && rewardedVideoAd.IsLoaded())
            {
                EzAds.Instance.DebugMessage("Showing the rewarded video ad.");
                rewardedVideoAd.Show();
            }
            else
            {
                EzAds.Instance.DebugMessage("Tried showing the rewarded video ad, but it is not loaded.");
            }
        }

        /// <summary>
        /// A delay of zero loads at once. Otherwise the EzAds method named RewardedVideoAdLoad runs
        /// after that many seconds.
        /// </summary>
        private void LoadRewardedVideoWithDelay(float delay = 0f)
        {
            if (delay == 0f)
            {
                LoadRewardedVideoAdImmediately();
            }
            else
            {
                EzAds.Instance.Invoke("RewardedVideoAdLoad", delay);
            }
        }

        private void RewardedVideoAd_OnAdLoaded(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Rewarded video ad callback: ad loaded.");
            OnRewardedVideoAdLoaded.Invoke();
        }

        private void RewardedVideoAd_OnAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs e)
        {
            EzAds.Instance.DebugMessage("Rewarded video ad callback: ad failed to load. Reason: " + e.Message);
            OnRewardedVideoAdFailedToLoad.Invoke();

            if (AdsSettings.Instance.adMobSettings.enableRewardedVideoAdAutomaticAdLoading)
            {
                LoadRewardedVideoWithDelay(AdsSettings.Instance.adMobSettings.delayBetweenRewardedVideoAdLoadAttempts);
            }
        }

        private void RewardedVideoAd_OnAdOpening(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Rewarded video ad callback: ad opening.");
            OnRewardedVideoAdOpening.Invoke();
        }

        private void RewardedVideoAd_OnAdStarted(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Rewarded video ad callback: ad started.");
            OnRewardedVideoAdStarted.Invoke();
        }

        /// <summary>
        /// The Reward argument is dropped, so listeners learn only that a reward was earned, not
        /// its type or amount.
        /// </summary>
        private void RewardedVideoAd_OnAdRewarded(object sender, GoogleMobileAds.Api.Reward e)
        {
            EzAds.Instance.DebugMessage("Rewarded video ad callback: ad rewarded.");
            OnRewardedVideoAdRewarded.Invoke();
        }

        /// <summary>
        /// With auto-loading on, a close starts the next load on the same singleton at once.
        /// </summary>
        private void RewardedVideoAd_OnAdClosed(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Rewarded video ad callback: ad closed.");
            OnRewardedVideoAdClosed.Invoke();
            if (AdsSettings.Instance.adMobSettings.enableRewardedVideoAdAutomaticAdLoading)
            {
                LoadRewardedVideoAdImmediately();
            }
        }

        private void RewardedVideoAd_OnAdLeavingApplication(object sender, System.EventArgs e)
        {
            EzAds.Instance.DebugMessage("Rewarded video ad callback: ad leaving application.");
            OnRewardedVideoAdLeavingApplication.Invoke();
        }
    }
}
