/*
 * xUnit tests that pin down how EzAds and EzAdMobSupport behave, each driving an AdsScene through
 * frames and checking the console text, the answers EzAds gives and the ad SDK's objects. Settings
 * are changed on AdsSettings.Instance before the scene's first frame, because that frame's Start
 * is where initialization reads them. AdsScene.Dispose then reloads the settings asset and
 * restores the network. EzAds.Instance, the settings, RewardBasedVideoAd.Instance and the engine's
 * game time are static and shared between tests, so timing checks count from the current game time
 * rather than from zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalralia.Ads;
using Dalralia.Ads.Internal;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class EzAdsTests
{
    /// <summary>
    /// The Android app ID that the settings asset holds; it is compared with MobileAds.AppId after
    /// initialization and with the settings after Reset.
    /// </summary>
    private const string TestAppId = "ca-app-pub-3940256099942544~3347511713";
    /// <summary>
    /// The exact line each refused call gives: ErrorMessage adds the "[EZ][Ads] " prefix and
    /// Debug.LogError adds "Error: ".
    /// </summary>
    private const string NotInitialized = "Error: [EZ][Ads] Before using EzAds please initialize it or enable auto-initialization!";

    /// <summary>
    /// A second EzAds on another game object ends destroyed during its own Awake and leaves the
    /// first as Instance; a destroyed component compares equal to null, which the check on second
    /// relies on.
    /// </summary>
    [Fact]
    public void TheFirstEzAdsIsTheKeptInstanceAndASecondOneDestroysItself()
    {
        using (var scene = new AdsScene())
        {
            Assert.Same(scene.ads, EzAds.Instance);
            Assert.True(scene.gameObject.keptOnLoad);
            var second = new GameObject("Second").AddComponent<EzAds>();
            Assert.True(second == null);
            Assert.Same(scene.ads, EzAds.Instance);
        }
    }

    /// <summary>
    /// No live EzAds exists here, so Instance has to build its own kept host. Quit is called before
    /// that host is destroyed, and the test then expects Instance to give null, not a new host.
    /// </summary>
    [Fact]
    public void InstanceCreatesAKeptHostWhenNoneExistsAndNullOnceQuitting()
    {
        var created = EzAds.Instance;
        Assert.Equal("(singleton) Dalralia.Ads.EzAds", created.gameObject.name);
        Assert.True(created.gameObject.keptOnLoad);
        Assert.Same(created, EzAds.Instance);
        // Start runs in this frame, and from it the created instance initializes by itself.
        AdsScene.Frame();
        Assert.True(created.IsInitialized());
        Application.Quit();
        UnityEngine.Object.Destroy(created.gameObject);
        Assert.Null(EzAds.Instance);
    }

    /// <summary>
    /// Output is compared exactly, with carriage returns removed so the check holds with Windows
    /// line endings. The debug line appears only when forced or with enableDebug on, while the
    /// error appears even with enableDebug off.
    /// </summary>
    [Fact]
    public void DebugMessagesPrintOnlyWithEnableDebugOrForceShowAndErrorsAlways()
    {
        using (var scene = new AdsScene())
        {
            scene.ads.enableDebug = false;
            scene.ads.DebugMessage("hidden");
            scene.ads.DebugMessage("forced", true);
            scene.ads.ErrorMessage("failed");
            scene.ads.enableDebug = true;
            scene.ads.DebugMessage("shown");
            Assert.Equal("[EZ][Ads] forced\nError: [EZ][Ads] failed\n[EZ][Ads] shown\n", scene.Output.Replace("\r", ""));
        }
    }

    /// <summary>
    /// Initialization waits for the first frame. The banner's loaded state is then read from the
    /// BannerView that Held finds in a private field of support.bannerAd.
    /// </summary>
    [Fact]
    public void TheFirstFrameInitializesFromTheSettingsAndLoadsTheThreeAds()
    {
        using (var scene = new AdsScene())
        {
            Assert.False(scene.ads.IsInitialized());
            AdsScene.Frame();
            Assert.True(scene.ads.IsInitialized());
            Assert.Equal(TestAppId, MobileAds.AppId);
            Assert.Contains("[EZ][Ads] Initialization successful.", scene.Output);
            Assert.True(AdsScene.Held<BannerView>(scene.support.bannerAd).IsLoaded());
            Assert.True(scene.ads.InterstitialAdIsLoaded());
            Assert.True(scene.ads.RewardedVideoAdIsLoaded());
        }
    }

    /// <summary>
    /// An empty app ID, set before the first frame, is reported, and none of the three ads is
    /// attempted.
    /// </summary>
    [Fact]
    public void AMissingAppIdIsReportedAndNoAdLoads()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Settings.androidAppId = "";
            AdsScene.Frame();
            Assert.Contains("Error: [EZ][Ads] No App ID has been configured for Android!", scene.Output);
            Assert.DoesNotContain("Attempting to load", scene.Output);
        }
    }

    /// <summary>
    /// Three scenes cover the request. With the defaults, "SIMULATOR" is the only test device, the
    /// child tag, gender and birthday are null, and there are no extras or keywords. Configured
    /// values pass through, with "SIMULATOR" first. With testMode off, no test devices are sent,
    /// not even configured ones.
    /// </summary>
    [Fact]
    public void TheRequestCarriesTheTestDevicesAndTargetingThatTheSettingsSet()
    {
        using (new AdsScene())
        {
            AdsScene.Frame();
            var request = RewardBasedVideoAd.Instance.Request;
            Assert.Equal(new[] { "SIMULATOR" }, request.TestDevices);
            Assert.Null(request.TagForChildDirectedTreatment);
            Assert.Null(request.Gender);
            Assert.Null(request.Birthday);
            Assert.Empty(request.Extras);
            Assert.Empty(request.Keywords);
        }
        using (new AdsScene())
        {
            var settings = AdsScene.Settings;
            settings.testDevices = new[] { "phone" };
            // False is its own value, so it reaches the request as false; Unspecified gives null.
            settings.tagForChildDirectedTreatment = TagForChildDirectedTreatment.False;
            settings.gender = Dalralia.Ads.Internal.Gender.Female;
            settings.birthday = new DateTime(2000, 1, 2);
            settings.extras = new[] { new AdMobExtras { key = "color", value = "blue" } };
            settings.keyWords = new[] { "game" };
            AdsScene.Frame();
            var request = RewardBasedVideoAd.Instance.Request;
            Assert.Equal(new[] { "SIMULATOR", "phone" }, request.TestDevices);
            Assert.False(request.TagForChildDirectedTreatment);
            Assert.Equal(GoogleMobileAds.Api.Gender.Female, request.Gender);
            Assert.Equal(new DateTime(2000, 1, 2), request.Birthday);
            Assert.Equal("blue", request.Extras["color"]);
            Assert.Equal(new[] { "game" }, request.Keywords);
        }
        using (new AdsScene())
        {
            AdsScene.Settings.testMode = false;
            AdsScene.Settings.testDevices = new[] { "phone" };
            AdsScene.Settings.tagForChildDirectedTreatment = TagForChildDirectedTreatment.True;
            AdsScene.Frame();
            Assert.Empty(RewardBasedVideoAd.Instance.Request.TestDevices);
            Assert.True(RewardBasedVideoAd.Instance.Request.TagForChildDirectedTreatment);
        }
    }

    /// <summary>
    /// With autoInitialization off, the frame leaves EzAds uninitialized. CallEveryAd makes nine
    /// calls, each giving one NotInitialized line and no load attempt, and a later Initialize still
    /// succeeds.
    /// </summary>
    [Fact]
    public void BeforeInitializationEveryCallIsRefused()
    {
        using (var scene = new AdsScene())
        {
            scene.ads.autoInitialization = false;
            AdsScene.Frame();
            Assert.False(scene.ads.IsInitialized());
            scene.CallEveryAd();
            Assert.Equal(9, scene.Count(NotInitialized));
            Assert.DoesNotContain("Attempting", scene.Output);
            scene.ads.Initialize();
            Assert.True(scene.ads.IsInitialized());
        }
    }

    /// <summary>
    /// CallEveryAd makes three calls per ad type, which is why three refusals are expected for
    /// each: load, show and hide for the banner, and load, loaded check and show for the other two.
    /// </summary>
    [Fact]
    public void DisabledAdTypesAreSkippedAtInitializationAndRefusedAfter()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Settings.enableBannerAds = false;
            AdsScene.Settings.enableInterstitialAds = false;
            AdsScene.Settings.enableRewardedVideoAds = false;
            AdsScene.Frame();
            Assert.Contains("[EZ][Ads] AdMob banner ads are disabled, skipping...", scene.Output);
            Assert.Contains("[EZ][Ads] AdMob interstitial ads are disabled, skipping...", scene.Output);
            Assert.Contains("[EZ][Ads] AdMob rewarded video ads are disabled, skipping...", scene.Output);
            scene.CallEveryAd();
            Assert.Equal(3, scene.Count("Error: [EZ][Ads] Please enable and configure banner ads before using them!"));
            Assert.Equal(3, scene.Count("Error: [EZ][Ads] Please enable and configure interstitial ads before using them!"));
            Assert.Equal(3, scene.Count("Error: [EZ][Ads] Please enable and configure rewarded video ads before using them!"));
            Assert.DoesNotContain("Attempting", scene.Output);
        }
    }

    /// <summary>
    /// Empty and null IDs are both treated as missing, and EzAds still counts as initialized. A
    /// later explicit rewarded video load reports its failure through the callback message.
    /// </summary>
    [Fact]
    public void MissingAdUnitIdsAreReportedAndNotLoadedAutomatically()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Settings.androidBannerAdId = "";
            AdsScene.Settings.androidInterstitialAdId = null;
            AdsScene.Settings.androidRewardedVideoAdId = "";
            AdsScene.Frame();
            Assert.Contains("Error: [EZ][Ads] No Ad unit ID has been configured for the Android banner ad!", scene.Output);
            Assert.Contains("Error: [EZ][Ads] No Ad unit ID has been configured for the Android interstitial ad!", scene.Output);
            Assert.Contains("Error: [EZ][Ads] No Ad unit ID has been configured for the Android rewarded video ad!", scene.Output);
            Assert.DoesNotContain("Attempting", scene.Output);
            Assert.True(scene.ads.IsInitialized());
            scene.CallEveryAd();
            Assert.Contains("Rewarded video ad callback: ad failed to load.", scene.Output);
        }
    }

    /// <summary>
    /// Out-of-range delays are clamped during the first frame: 0.5 s rises to 2 s and 45 s falls to
    /// 30 s. The banner and interstitial each fail once there, giving two "No internet connection"
    /// lines. The rewarded video, with automatic loading off, fails only when loaded by hand.
    /// </summary>
    [Fact]
    public void WithoutNetworkLoadsFailAndRetryAfterTheClampedDelay()
    {
        using (var scene = new AdsScene())
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            AdsScene.Settings.delayBetweenBannerAdLoadAttempts = 0.5f;
            AdsScene.Settings.delayBetweenInterstitialAdLoadAttempts = 45f;
            AdsScene.Settings.enableRewardedVideoAdAutomaticAdLoading = false;
            var failed = 0;
            AdsScene.Frame();
            // Added after the first frame, so failed counts only the banner's retries, not its
            // first failure.
            scene.ads.BannerAdAddCallback(EzAds.AdCallback.OnAdFailedToLoad, () => failed++);
            Assert.Equal(2f, AdsScene.Settings.delayBetweenBannerAdLoadAttempts);
            Assert.Equal(30f, AdsScene.Settings.delayBetweenInterstitialAdLoadAttempts);
            Assert.Equal(2, scene.Count("ad failed to load. Reason: No internet connection."));
            scene.ads.RewardedVideoAdLoad();
            Assert.Contains("Rewarded video ad callback: ad failed to load. Reason: No internet connection.", scene.Output);

            // The first frame ended at game time t, with the banner retry due at t + 2. At t + 1.4
            // it is not due, so there is still one attempt. At t + 2.2 the retry runs and fails,
            // making the next one due at t + 4.2, which the two-second frame reaches exactly. The
            // interstitial's 30 s delay is never reached, and the rewarded video is not retried.
            AdsScene.Frame(1.4f);
            Assert.Equal(1, scene.Count("Attempting to load a banner ad."));
            AdsScene.Frame(0.8f);
            Assert.Equal(2, scene.Count("Attempting to load a banner ad."));
            Assert.Equal(1, failed);
            AdsScene.Frame(2f);
            Assert.Equal(3, scene.Count("Attempting to load a banner ad."));
            Assert.Equal(1, scene.Count("Attempting to load an interstitial ad."));
            Assert.Equal(1, scene.Count("Attempting to load a rewarded video ad."));
        }
    }

    /// <summary>
    /// Default settings load the banner at Bottom with the Banner size and show it. A later
    /// BannerAdLoad raises OnAdLoaded before returning and replaces the held BannerView with a new
    /// one.
    /// </summary>
    [Fact]
    public void TheBannerLoadsShowsHidesAndCallsBack()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Frame();
            var banner = AdsScene.Held<BannerView>(scene.support.bannerAd);
            Assert.True(banner.IsVisible);
            Assert.Same(AdSize.Banner, banner.AdSize);
            Assert.Equal(AdPosition.Bottom, banner.Position);
            scene.ads.BannerAdHide();
            Assert.False(banner.IsVisible);
            scene.ads.BannerAdShow();
            Assert.True(banner.IsVisible);

            var loaded = 0;
            UnityAction listener = () => loaded++;
            scene.ads.BannerAdAddCallback(EzAds.AdCallback.OnAdLoaded, listener);
            scene.ads.BannerAdLoad();
            Assert.Equal(1, loaded);
            Assert.NotSame(banner, AdsScene.Held<BannerView>(scene.support.bannerAd));
            // Once removed, the listener is not called by the next load, so loaded stays at one.
            scene.ads.BannerAdRemoveCallback(EzAds.AdCallback.OnAdLoaded, listener);
            scene.ads.BannerAdLoad();
            Assert.Equal(1, loaded);
        }
        using (var scene = new AdsScene())
        {
            // With showAdAfterLoading off, the banner loads but stays hidden.
            AdsScene.Settings.showAdAfterLoading = false;
            AdsScene.Frame();
            Assert.False(AdsScene.Held<BannerView>(scene.support.bannerAd).IsVisible);
        }
        using (var scene = new AdsScene())
        {
            // With automatic loading off, no banner is loaded, so showing it logs that it is not
            // loaded; hiding it is checked only by running without an exception.
            AdsScene.Settings.enableBannerAdAutomaticAdLoading = false;
            AdsScene.Frame();
            scene.ads.BannerAdShow();
            scene.ads.BannerAdHide();
            Assert.Contains("Tried showing the banner ad, but it is not loaded.", scene.Output);
        }
    }

    /// <summary>
    /// The banner and the interstitial each refuse one started and one rewarded callback, whether
    /// adding or removing, so each message appears twice. An out-of-range AdCallback value of 99 is
    /// reported with its number.
    /// </summary>
    [Fact]
    public void BannerAndInterstitialRefuseStartedRewardedAndUnknownCallbacks()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Frame();
            UnityAction listener = () => { };
            scene.ads.BannerAdAddCallback(EzAds.AdCallback.RVideo_OnAdStarted, listener);
            scene.ads.BannerAdRemoveCallback(EzAds.AdCallback.RVideo_OnAdRewarded, listener);
            scene.ads.InterstitialAdAddCallback(EzAds.AdCallback.RVideo_OnAdRewarded, listener);
            scene.ads.InterstitialAdRemoveCallback(EzAds.AdCallback.RVideo_OnAdStarted, listener);
            scene.ads.RewardedVideoAdAddCallback((EzAds.AdCallback)99, listener);
            Assert.Equal(2, scene.Count("Error: [EZ][Ads] OnAdStarted callbacks can only be set for rewarded video ads!"));
            Assert.Equal(2, scene.Count("Error: [EZ][Ads] OnAdRewarded callbacks can only be set for rewarded video ads!"));
            Assert.Contains("Error: [EZ][Ads] RewardedVideo ad cannot add unknown callback type: 99", scene.Output);
        }
    }

    /// <summary>
    /// Each named size maps to the SDK's shared AdSize instance, which is why Same is checked. The
    /// position loop checks every enum value by name against the SDK's AdPosition, with Custom
    /// mapping to Bottom when asked directly. In the scene, the custom size and custom position
    /// reach the BannerView as the given width, height, x and y.
    /// </summary>
    [Fact]
    public void AdSizesAndPositionsMapOntoTheSdks()
    {
        Assert.Same(AdSize.Banner, new EzAdMobAdSize { adSize = EzAdMobAdSizeEnum.Banner }.GetAdSizeForAdMob());
        Assert.Same(AdSize.MediumRectangle, new EzAdMobAdSize { adSize = EzAdMobAdSizeEnum.MediumRectangle }.GetAdSizeForAdMob());
        Assert.Same(AdSize.IABBanner, new EzAdMobAdSize { adSize = EzAdMobAdSizeEnum.IABBanner }.GetAdSizeForAdMob());
        Assert.Same(AdSize.Leaderboard, new EzAdMobAdSize { adSize = EzAdMobAdSizeEnum.Leaderboard }.GetAdSizeForAdMob());
        Assert.Same(AdSize.SmartBanner, new EzAdMobAdSize { adSize = EzAdMobAdSizeEnum.SmartBanner }.GetAdSizeForAdMob());
        Assert.Equal(new Vector2(300f, 250f), EzAdMobAdSize.GetAdWidthAndHeight(EzAdMobAdSizeEnum.MediumRectangle));
        Assert.Equal(new Vector2(0f, 0f), EzAdMobAdSize.GetAdWidthAndHeight(EzAdMobAdSizeEnum.SmartBanner));
        foreach (EzAdMobAdPositionEnum position in Enum.GetValues(typeof(EzAdMobAdPositionEnum)))
        {
            var expected = position == EzAdMobAdPositionEnum.Custom ? "Bottom" : position.ToString();
            Assert.Equal(expected, new EzAdMobAdPosition { adPosition = position }.GetAdPositionForAdMob().ToString());
        }

        using (var scene = new AdsScene())
        {
            AdsScene.Settings.bannerAdSize = new EzAdMobAdSize { adSize = EzAdMobAdSizeEnum.CustomSize, width = 400, height = 70 };
            AdsScene.Settings.bannerAdPosition = new EzAdMobAdPosition { adPosition = EzAdMobAdPositionEnum.Custom, x = 10, y = 20 };
            AdsScene.Frame();
            var banner = AdsScene.Held<BannerView>(scene.support.bannerAd);
            Assert.Equal((400, 70), (banner.AdSize.Width, banner.AdSize.Height));
            Assert.Equal((10, 20), (banner.X, banner.Y));
        }
    }

    /// <summary>
    /// Events are raised within the calls: a load raises OnAdLoaded, and a show raises opening and
    /// then closed before returning. With automatic loading off, the closed ad is not reloaded.
    /// With it on, a second load attempt follows the close and the ad is loaded again.
    /// </summary>
    [Fact]
    public void TheInterstitialShowsOnlyWhenLoadedAndReloadsAfterClosing()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Settings.enableInterstitialAdAutomaticAdLoading = false;
            AdsScene.Frame();
            Assert.False(scene.ads.InterstitialAdIsLoaded());
            scene.ads.InterstitialAdShow();
            Assert.Contains("[EZ][Ads] Tried showing the interstitial ad, but it is not loaded.", scene.Output);

            var events = new List<string>();
            scene.ads.InterstitialAdAddCallback(EzAds.AdCallback.OnAdLoaded, () => events.Add("loaded"));
            scene.ads.InterstitialAdAddCallback(EzAds.AdCallback.OnAdOpening, () => events.Add("opening"));
            scene.ads.InterstitialAdAddCallback(EzAds.AdCallback.OnAdClosed, () => events.Add("closed"));
            scene.ads.InterstitialAdLoad();
            Assert.True(scene.ads.InterstitialAdIsLoaded());
            scene.ads.InterstitialAdShow();
            Assert.Equal(new[] { "loaded", "opening", "closed" }, events);
            Assert.False(scene.ads.InterstitialAdIsLoaded());
        }
        using (var scene = new AdsScene())
        {
            AdsScene.Frame();
            scene.ads.InterstitialAdShow();
            Assert.Equal(2, scene.Count("Attempting to load an interstitial ad."));
            Assert.True(scene.ads.InterstitialAdIsLoaded());
        }
    }

    /// <summary>
    /// Every AdCallback value is registered, including the started and rewarded ones. The foreach
    /// variable is fresh in each iteration, so each lambda records its own value. A show gives
    /// opening, started and rewarded first, a close later, and ends with the reload's loaded event.
    /// </summary>
    [Fact]
    public void TheRewardedVideoRaisesItsCallbacksAndReloadsAfterClosing()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Frame();
            var events = new List<EzAds.AdCallback>();
            var listeners = new Dictionary<EzAds.AdCallback, UnityAction>();
            foreach (EzAds.AdCallback callback in Enum.GetValues(typeof(EzAds.AdCallback)))
            {
                listeners[callback] = () => events.Add(callback);
                scene.ads.RewardedVideoAdAddCallback(callback, listeners[callback]);
            }
            Assert.True(scene.ads.RewardedVideoAdIsLoaded());
            scene.ads.RewardedVideoAdShow();
            Assert.Equal(new[] { EzAds.AdCallback.OnAdOpening, EzAds.AdCallback.RVideo_OnAdStarted, EzAds.AdCallback.RVideo_OnAdRewarded }, events.Take(3));
            Assert.Contains(EzAds.AdCallback.OnAdClosed, events);
            Assert.Equal(EzAds.AdCallback.OnAdLoaded, events.Last());
            Assert.True(scene.ads.RewardedVideoAdIsLoaded());

            Application.internetReachability = NetworkReachability.NotReachable;
            scene.ads.RewardedVideoAdLoad();
            Assert.Equal(EzAds.AdCallback.OnAdFailedToLoad, events.Last());

            // Removing the same delegate instances detaches them, so the next show records no
            // event. The whole run is expected to log no error, which covers registering the
            // started and rewarded callbacks on this ad type.
            foreach (var listener in listeners)
            {
                scene.ads.RewardedVideoAdRemoveCallback(listener.Key, listener.Value);
            }
            var count = events.Count;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            scene.ads.RewardedVideoAdShow();
            Assert.Equal(count, events.Count);
            Assert.DoesNotContain("Error", scene.Output);
        }
    }

    /// <summary>
    /// Resources.Load reads the asset afresh, so this copy is apart from AdsSettings.Instance and
    /// needs no restoring. Reset is expected to turn off the three ad types and test mode and to
    /// empty the targeting and test lists. The app and ad unit IDs, the banner position, the
    /// loading and showing flags and the 3 s banner delay must still hold the checked values.
    /// </summary>
    [Fact]
    public void ResetTurnsOffTheAdsAndClearsTargetingAndTestDataOnly()
    {
        var settings = Resources.Load<AdsSettings>("EZT/Ads/Settings/AdsSettings").adMobSettings;
        settings.testDevices = new[] { "phone" };
        settings.tagForChildDirectedTreatment = TagForChildDirectedTreatment.True;
        settings.gender = Dalralia.Ads.Internal.Gender.Male;
        settings.birthday = new DateTime(2000, 1, 2);
        settings.extras = new[] { new AdMobExtras() };
        settings.keyWords = new[] { "game" };
        settings.Reset();
        Assert.False(settings.enableBannerAds || settings.enableInterstitialAds || settings.enableRewardedVideoAds || settings.testMode);
        Assert.Empty(settings.testDevices);
        Assert.Equal(TagForChildDirectedTreatment.Unspecified, settings.tagForChildDirectedTreatment);
        Assert.Equal(Dalralia.Ads.Internal.Gender.Unknown, settings.gender);
        Assert.Equal(DateTime.MinValue, settings.birthday);
        Assert.Empty(settings.extras);
        Assert.Empty(settings.keyWords);
        Assert.Equal(TestAppId, settings.androidAppId);
        Assert.Equal("ca-app-pub-3940256099942544/6300978111", settings.androidBannerAdId);
        Assert.Equal(EzAdMobAdPositionEnum.Bottom, settings.bannerAdPosition.adPosition);
        Assert.True(settings.enableBannerAdAutomaticAdLoading && settings.showAdAfterLoading);
        Assert.Equal(3f, settings.delayBetweenBannerAdLoadAttempts);
    }
}
