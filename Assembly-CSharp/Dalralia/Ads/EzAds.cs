/*
 * Provides one persistent ad manager that forwards banner, interstitial and rewarded video
 * requests to an EzAdMobSupport component on the same GameObject. The object comes either from a
 * scene, where Awake keeps the first one and destroys later ones, or from the Instance getter,
 * which builds it with both components. Start initializes AdMob support when autoInitialization is
 * set. Each load, show, hide and status method forwards one call through a cached component lookup
 * that throws if the support component is missing. Callback registration maps the shared
 * AdCallback enum onto each ad type's events; the PlayMaker actions register handlers before a
 * load or show call and remove them on exit.
 */
using UnityEngine;
using UnityAds = UnityEngine.Advertisements.Advertisement;

using Dalralia.Ads.Internal;
using QuickEngine.Core;

namespace Dalralia.Ads {
    /// <summary>
    /// Unity refuses a second EzAds on the same GameObject; duplicates on other GameObjects are
    /// handled in Awake instead.
    /// </summary>
    [DisallowMultipleComponent]
    public class EzAds : MonoBehaviour {

        /// <summary>
        /// Values are fixed numbers, so Disabled, being 0, is what an unset field of this type
        /// holds.
        /// </summary>
        public enum SupportedAdPlatforms {
            Disabled = 0,
            UnityAds = 1,
            HeyZap = 2,
            AdMob = 3
        }

        /// <summary>
        /// One enum serves all three ad types; the two RVideo_ members are only accepted by the
        /// rewarded video methods, and the others log an error for them.
        /// </summary>
        public enum AdCallback {
            OnAdLoaded,
            OnAdFailedToLoad,
            OnAdOpening,
            RVideo_OnAdStarted,
            RVideo_OnAdRewarded,
            OnAdClosed,
            OnAdLeavingApplication
        }

        public enum BannerAdPosition {
            Top,
            Bottom
        }

        #region Singliton management

        /// <summary>
        /// Set both by Awake and by the Instance getter; Unity's overloaded null check makes a
        /// destroyed instance compare equal to null here.
        /// </summary>
        private static EzAds _instance = null;
        /// <summary>
        /// Static and only ever set to true in this class, so once quitting starts every later
        /// Instance call that finds no live object returns null.
        /// </summary>
        private static bool applicationIsQuitting = false;

        /// <summary>
        /// Protected so outside code cannot construct it with new; Unity components come from
        /// AddComponent or a scene instead.
        /// </summary>
        protected EzAds() { }

        /// <summary>
        /// Lazily creates a persistent host GameObject when no instance exists, but returns null
        /// once the application is quitting so no new object is created during shutdown.
        /// </summary>
        public static EzAds Instance {
            get {
                if (_instance == null) {
                    if (applicationIsQuitting) {
                        return null;
                    }

                    // The created object also gets the EzAdMobSupport component that every ad call
                    // goes through.
                    var gameObj = new GameObject("(singleton) " + typeof(EzAds));
                    // AddComponent runs Awake at once, which finds _instance still null and
                    // assigns this same new component, so the duplicate check does not destroy it.
                    _instance = gameObj.AddComponent<EzAds>();
                    // Added after EzAds, but that order is fine because the EzAdMobSupport
                    // property looks the component up lazily, first in Start or on a caller's
                    // first ad call.
                    gameObj.AddComponent<EzAdMobSupport>();
                    GameObject.DontDestroyOnLoad(gameObj);
                }

                return _instance;
            }
        }

        /// <summary>
        /// Unity calls this before shutdown, so objects torn down afterwards that reach Instance
        /// must handle a null result.
        /// </summary>
        private void OnApplicationQuit() {
            applicationIsQuitting = true;
        }

        #endregion

        #region Init
        /// <summary>
        /// Only gates DebugMessage output; errors from ErrorMessage are logged regardless.
        /// </summary>
        public bool enableDebug;
        /// <summary>
        /// When false, Start skips setup and the caller must call Initialize itself; no other code
        /// in this class calls it.
        /// </summary>
        public bool autoInitialization = true;

        #endregion

        /// <summary>
        /// Keeps the first instance and destroys any later EzAds object, so only one survives
        /// across scene loads.
        /// </summary>
        void Awake() {
            // A scene object whose Awake runs after the first instance exists takes this branch.
            if (_instance != null) {
                DebugMessage("There cannot be two EzAds GameObjects active at the same time. Destryoing this one!");
                // Destroys the whole GameObject, so any EzAdMobSupport or other component placed
                // on the duplicate goes with it.
                Destroy(gameObject);
                return;
            }
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Messages are printed only when enableDebug is set unless forceShow is true; ErrorMessage
        /// below always logs.
        /// </summary>
        public void DebugMessage(string message, bool forceShow = false) {
            if (enableDebug || forceShow) {
                // Passing this as context lets the log entry point to the EzAds object in the
                // editor.
                Debug.Log("[EZ][Ads] " + message, this);
            }
        }

        public void ErrorMessage(string message) {
            // Unlike DebugMessage this has no enableDebug check, so rejected callback types always
            // show up in the log.
            Debug.LogError("[EZ][Ads] " + message, this);
        }

        /// <summary>
        /// Removes this EzAds component from its object, as on a platform that the plug-in does not
        /// support.
        /// </summary>
        public void RemoveComponent() {
            // Only this component is removed; its GameObject and EzAdMobSupport stay, and once
            // destroyed the instance compares equal to null, so a later Instance call builds a new
            // object.
            Destroy(this);
        }

        /// <summary>
        /// Backing cache for AdMobSettings; null until first read.
        /// </summary>
        private AdsSettings.AdMobSettings _adMobSettings = null;
        /// <summary>
        /// Caches the AdMob section of the settings asset on first access; later edits that replace
        /// that object are not seen.
        /// </summary>
        public AdsSettings.AdMobSettings AdMobSettings {
            get {
                if (_adMobSettings == null) {
                    // Copies the reference held by the settings asset at that moment; the cache is
                    // not refreshed afterwards.
                    _adMobSettings = AdsSettings.Instance.adMobSettings;
                }
                return _adMobSettings;
            }
        }

        /// <summary>
        /// Backing cache for the EzAdMobSupport property; every ad call in this class reads it
        /// through that property.
        /// </summary>
        private EzAdMobSupport _ezAdMobSupport = null;
        /// <summary>
        /// Looks up EzAdMobSupport on the same GameObject once and caches it; it throws a
        /// UnityException when that component is missing.
        /// </summary>
        private EzAdMobSupport EzAdMobSupport {
            get {
                // Unity's null check also treats a destroyed component as missing, so a removed
                // support component triggers a fresh lookup.
                if (_ezAdMobSupport != null) {
                    return _ezAdMobSupport;
                }
                // Searches only this GameObject, not its children or parents.
                _ezAdMobSupport = GetComponent<EzAdMobSupport>();
                if (_ezAdMobSupport == null) {
                    throw new UnityException("[Dalralia][Ads] Fatal exception. Please re-import EzAds from the Dalralia Control Panel.");
                }
                return _ezAdMobSupport;
            }
        }

        /// <summary>
        /// Initialization runs in Start rather than Awake, so other components have finished Awake
        /// before AdMob support is initialized.
        /// </summary>
        void Start() {
            if (autoInitialization) {
                // A call to Initialize before Start also runs, and this call does not check
                // IsInitialized first.
                Initialize();
            }
        }

        /// <summary>
        /// Forwards directly; whether repeated calls are tolerated depends on
        /// EzAdMobSupport.Initialize.
        /// </summary>
        public void Initialize() {
            EzAdMobSupport.Initialize();
        }

        /// <summary>
        /// Reports the support component's state; this class keeps no initialization flag of its
        /// own.
        /// </summary>
        public bool IsInitialized() {
            return EzAdMobSupport.IsInitialized();
        }

        #region Banner Ads
        /// <summary>
        /// Load, show and hide forward at once without checking IsInitialized.
        /// </summary>
        public void BannerAdLoad() {
            EzAdMobSupport.LoadBannerAd();
        }

        public void BannerAdShow() {
            EzAdMobSupport.ShowBannerAd();
        }

        public void BannerAdHide() {
            EzAdMobSupport.HideBannerAd();
        }

        /// <summary>
        /// Banner and interstitial ads have no started or rewarded callbacks; those types only log
        /// an error and the listener is not registered.
        /// </summary>
        public void BannerAdAddCallback(AdCallback callbackType, UnityEngine.Events.UnityAction listener) {
            // Every case reads the EzAdMobSupport property, so a missing support component throws
            // here before any listener is added.
            switch (callbackType) {
                case AdCallback.OnAdLoaded:
                    EzAdMobSupport.bannerAd.OnBannerAdLoaded.AddListener(listener);
                    break;
                case AdCallback.OnAdFailedToLoad:
                    EzAdMobSupport.bannerAd.OnBannerAdFailedToLoad.AddListener(listener);
                    break;
                case AdCallback.OnAdOpening:
                    EzAdMobSupport.bannerAd.OnBannerAdOpening.AddListener(listener);
                    break;
                // Rejected types only log and return; the caller gets no return value or exception
                // telling it the listener was not added.
                case AdCallback.RVideo_OnAdStarted:
                    ErrorMessage("OnAdStarted callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.RVideo_OnAdRewarded:
                    ErrorMessage("OnAdRewarded callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.OnAdClosed:
                    EzAdMobSupport.bannerAd.OnBannerAdClosed.AddListener(listener);
                    break;
                case AdCallback.OnAdLeavingApplication:
                    EzAdMobSupport.bannerAd.OnBannerAdLeavingApplication.AddListener(listener);
                    break;
                // Reached only by a value cast from an integer outside the seven members, for
                // example (AdCallback)7, which logs as "7".
                default:
                    ErrorMessage("Banner ad cannot add unknown callback type: " + callbackType.ToString());
                    break;
            }
        }

        /// <summary>
        /// Removal mirrors BannerAdAddCallback case by case, so a listener must be removed with the
        /// same callback type it was added with.
        /// </summary>
        public void BannerAdRemoveCallback(AdCallback callbackType, UnityEngine.Events.UnityAction listener) {
            switch (callbackType) {
                case AdCallback.OnAdLoaded:
                    EzAdMobSupport.bannerAd.OnBannerAdLoaded.RemoveListener(listener);
                    break;
                case AdCallback.OnAdFailedToLoad:
                    EzAdMobSupport.bannerAd.OnBannerAdFailedToLoad.RemoveListener(listener);
                    break;
                case AdCallback.OnAdOpening:
                    EzAdMobSupport.bannerAd.OnBannerAdOpening.RemoveListener(listener);
                    break;
                // Removing a rejected type logs the same error as adding one, even though nothing
                // was ever registered.
                case AdCallback.RVideo_OnAdStarted:
                    ErrorMessage("OnAdStarted callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.RVideo_OnAdRewarded:
                    ErrorMessage("OnAdRewarded callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.OnAdClosed:
                    EzAdMobSupport.bannerAd.OnBannerAdClosed.RemoveListener(listener);
                    break;
                case AdCallback.OnAdLeavingApplication:
                    EzAdMobSupport.bannerAd.OnBannerAdLeavingApplication.RemoveListener(listener);
                    break;
                default:
                    // An out-of-range value such as (AdCallback)7 logs here and removes nothing.
                    ErrorMessage("Banner ad cannot remove unknown callback type: " + callbackType.ToString());
                    break;
            }
        }
        #endregion

        #region Interstitial Ads
        /// <summary>
        /// Forwards to EzAdMobSupport.LoadInterstitialAd.
        /// </summary>
        public void InterstitialAdLoad() {
            EzAdMobSupport.LoadInterstitialAd();
        }

        /// <summary>
        /// Lets a caller check readiness before InterstitialAdShow; InterstitialAdShow itself does
        /// not call this.
        /// </summary>
        public bool InterstitialAdIsLoaded() {
            return EzAdMobSupport.InterstitialAdIsLoaded();
        }

        public void InterstitialAdShow() {
            EzAdMobSupport.ShowInterstitialAd();
        }

        /// <summary>
        /// Same mapping as the banner version; started and rewarded callback types are rejected for
        /// interstitial ads.
        /// </summary>
        public void InterstitialAdAddCallback(AdCallback callbackType, UnityEngine.Events.UnityAction listener) {
            // Like the banner version, every case reads the EzAdMobSupport property, so a missing
            // support component throws before any listener is added.
            switch (callbackType) {
                case AdCallback.OnAdLoaded:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdLoaded.AddListener(listener);
                    break;
                case AdCallback.OnAdFailedToLoad:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdFailedToLoad.AddListener(listener);
                    break;
                case AdCallback.OnAdOpening:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdOpening.AddListener(listener);
                    break;
                case AdCallback.RVideo_OnAdStarted:
                    ErrorMessage("OnAdStarted callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.RVideo_OnAdRewarded:
                    ErrorMessage("OnAdRewarded callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.OnAdClosed:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdClosed.AddListener(listener);
                    break;
                case AdCallback.OnAdLeavingApplication:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdLeavingApplication.AddListener(listener);
                    break;
                default:
                    ErrorMessage("Interstitial ad cannot add unknown callback type: " + callbackType.ToString());
                    break;
            }
        }

        /// <summary>
        /// Each listener must be removed with the callback type used in InterstitialAdAddCallback,
        /// since each type maps to a different event.
        /// </summary>
        public void InterstitialAdRemoveCallback(AdCallback callbackType, UnityEngine.Events.UnityAction listener) {
            switch (callbackType) {
                case AdCallback.OnAdLoaded:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdLoaded.RemoveListener(listener);
                    break;
                case AdCallback.OnAdFailedToLoad:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdFailedToLoad.RemoveListener(listener);
                    break;
                case AdCallback.OnAdOpening:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdOpening.RemoveListener(listener);
                    break;
                // Started and rewarded types are rejected here just as when adding.
                case AdCallback.RVideo_OnAdStarted:
                    ErrorMessage("OnAdStarted callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.RVideo_OnAdRewarded:
                    ErrorMessage("OnAdRewarded callbacks can only be set for rewarded video ads!");
                    break;
                case AdCallback.OnAdClosed:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdClosed.RemoveListener(listener);
                    break;
                case AdCallback.OnAdLeavingApplication:
                    EzAdMobSupport.interstitialAd.OnInterstitialAdLeavingApplication.RemoveListener(listener);
                    break;
                default:
                    ErrorMessage("Interstitial ad cannot remove unknown callback type: " + callbackType.ToString());
                    break;
            }
        }
        #endregion

        #region Rewarded Video Ads
        /// <summary>
        /// The PlayMaker load action calls this after registering its loaded and failed listeners,
        /// so a result raised during the call still reaches them.
        /// </summary>
        public void RewardedVideoAdLoad() {
            EzAdMobSupport.LoadRewardedVideoAd();
        }

        /// <summary>
        /// Returns the support component's state; RewardedVideoAdShow does not check it first.
        /// </summary>
        public bool RewardedVideoAdIsLoaded() {
            return EzAdMobSupport.RewardedVideoAdIsLoaded();
        }
        
        /// <summary>
        /// The PlayMaker show action registers its handlers before calling this and removes them
        /// all when the first one fires.
        /// </summary>
        public void RewardedVideoAdShow() {
            EzAdMobSupport.ShowRewardedVideoAd();
        }

        /// <summary>
        /// Rewarded video ads are the only ad type that accepts all seven callback types.
        /// </summary>
        public void RewardedVideoAdAddCallback(AdCallback callbackType, UnityEngine.Events.UnityAction listener) {
            switch (callbackType) {
                case AdCallback.OnAdLoaded:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdLoaded.AddListener(listener);
                    break;
                case AdCallback.OnAdFailedToLoad:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdFailedToLoad.AddListener(listener);
                    break;
                case AdCallback.OnAdOpening:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdOpening.AddListener(listener);
                    break;
                // These two cases are the only ones that reach the started and rewarded events;
                // the banner and interstitial methods reject them.
                case AdCallback.RVideo_OnAdStarted:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdStarted.AddListener(listener);
                    break;
                case AdCallback.RVideo_OnAdRewarded:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdRewarded.AddListener(listener);
                    break;
                case AdCallback.OnAdClosed:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdClosed.AddListener(listener);
                    break;
                case AdCallback.OnAdLeavingApplication:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdLeavingApplication.AddListener(listener);
                    break;
                default:
                    // Reached only by a value outside the seven members, such as (AdCallback)7.
                    ErrorMessage("RewardedVideo ad cannot add unknown callback type: " + callbackType.ToString());
                    break;
            }
        }

        /// <summary>
        /// Mirrors RewardedVideoAdAddCallback case by case; the PlayMaker actions call it from
        /// OnExit and from their handlers with the same callback types they added.
        /// </summary>
        public void RewardedVideoAdRemoveCallback(AdCallback callbackType, UnityEngine.Events.UnityAction listener) {
            switch (callbackType) {
                case AdCallback.OnAdLoaded:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdLoaded.RemoveListener(listener);
                    break;
                case AdCallback.OnAdFailedToLoad:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdFailedToLoad.RemoveListener(listener);
                    break;
                case AdCallback.OnAdOpening:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdOpening.RemoveListener(listener);
                    break;
                case AdCallback.RVideo_OnAdStarted:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdStarted.RemoveListener(listener);
                    break;
                case AdCallback.RVideo_OnAdRewarded:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdRewarded.RemoveListener(listener);
                    break;
                case AdCallback.OnAdClosed:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdClosed.RemoveListener(listener);
                    break;
                case AdCallback.OnAdLeavingApplication:
                    EzAdMobSupport.rewardedVideoAd.OnRewardedVideoAdLeavingApplication.RemoveListener(listener);
                    break;
                default:
                    // Only an out-of-range value such as (AdCallback)7 logs here; all seven
                    // members remove a listener.
                    ErrorMessage("RewardedVideo ad cannot remove unknown callback type: " + callbackType.ToString());
                    break;
            }
        }
        #endregion
    }
}
