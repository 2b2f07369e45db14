/*
 * Drives each ad action of a PlayMaker state machine the way a host would: a test builds an
 * AdsScene, creates the action by type through Activator and passes it to Enter. Enter runs Reset,
 * then the test's configuration, then ErrorCheck, then OnEnter. The test then reads Finished and
 * Fsm.LastEvent. The shared FsmEvent fields are compared by reference with Assert.Same, so a test
 * can tell which configured event was sent, and a null LastEvent shows that none was.
 * AdsScene.Frame advances the scene by one frame, and some actions are entered before the first
 * frame.
 */
using System;
using Dalralia.Ads.Internal;
using GoogleMobileAds.Api;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class PlayMakerActionTests
{
    /// <summary>
    /// These events are static and shared by every test, so the assertions compare their identity,
    /// not their names.
    /// </summary>
    private static readonly FsmEvent Loaded = new FsmEvent("LOADED");
    private static readonly FsmEvent Failed = new FsmEvent("FAILED");
    private static readonly FsmEvent NotLoaded = new FsmEvent("NOT LOADED");
    private static readonly FsmEvent Opening = new FsmEvent("OPENING");
    private static readonly FsmEvent Rewarded = new FsmEvent("REWARDED");
    private static readonly FsmEvent Closed = new FsmEvent("CLOSED");

    // The host's part: the action is added to a state (Reset), configured, checked and entered.
    private static dynamic Enter(Type type, Action<dynamic> configure)
    {
        // Because the action is dynamic, one helper can drive any action type; member names are
        // bound only at run time, so a renamed field fails only when a test runs.
        dynamic action = Activator.CreateInstance(type);
        action.Reset();
        configure(action);
        // A null result means the configuration is accepted, so a misconfigured action is never
        // entered.
        Assert.Null(action.ErrorCheck());
        action.OnEnter();
        return action;
    }

    private static void Wait(dynamic action)
    {
        // finishImmediately is false here, and the tests then see the action stay unfinished after
        // OnEnter and send its configured events instead.
        action.finishImmediately.Value = false;
    }

    private static void WaitForClosed(dynamic action)
    {
        Wait(action);
        action.adClosedEvent = Closed;
    }

    [Theory]
    [InlineData(typeof(EzAdsAdMobBannerAdLoad))]
    [InlineData(typeof(EzAdsAdMobInterstitialAdLoad))]
    [InlineData(typeof(EzAdsAdMobRewardedVideoAdLoad))]
    public void ALoadActionFinishesAtOnceOrWaitsForTheFirstOutcome(Type type)
    {
        using (var scene = new AdsScene())
        {
            // Both load outcomes are configured because ErrorCheck rejects a waiting load action
            // that has only some of its callback events.
            Action<dynamic> waitForBoth = action => { Wait(action); action.adLoadedEvent = Loaded; action.adFailedToLoadEvent = Failed; };
            // A state left before the load's result no longer hears it.
            var left = Enter(type, waitForBoth);
            left.OnExit();
            AdsScene.Frame();
            // The load ran during the frame after OnExit, and a null LastEvent shows that the
            // exited action no longer reacts to it.
            Assert.Null(left.Fsm.LastEvent);
            // Counting the log line before and after shows that an action finishing at once still
            // starts exactly one load.
            var attempts = scene.Count("Attempting to load");
            var atOnce = Enter(type, action => { });
            Assert.True(atOnce.Finished);
            Assert.Null(atOnce.Fsm.LastEvent);
            Assert.Equal(attempts + 1, scene.Count("Attempting to load"));

            var waiting = Enter(type, waitForBoth);
            Assert.False(waiting.Finished);
            // LastEvent is already Loaded right after OnEnter, so a load in this scene completes
            // within OnEnter.
            Assert.Same(Loaded, waiting.Fsm.LastEvent);

            Application.internetReachability = NetworkReachability.NotReachable;
            var failing = Enter(type, waitForBoth);
            Assert.Same(Failed, failing.Fsm.LastEvent);
            // The earlier action still shows Loaded, so it did not send Failed when the later load
            // failed; it reacts to its first outcome only.
            Assert.Same(Loaded, waiting.Fsm.LastEvent);
        }
    }

    [Fact]
    public void TheBannerShowActionShowsItAndWaitsForTheFirstConfiguredClickCallback()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Frame();
            // The banner is hidden first, so the visibility check below proves that the Show
            // action made it visible.
            scene.ads.BannerAdHide();
            var atOnce = Enter(typeof(EzAdsAdMobBannerAdShow), action => { });
            Assert.True(atOnce.Finished);
            Assert.True(AdsScene.Held<BannerView>(scene.support.bannerAd).IsVisible);

            // The stand-in SDK has no user to click a banner: its callbacks come through the wrapper.
            var left = Enter(typeof(EzAdsAdMobBannerAdShow), WaitForClosed);
            left.OnExit();
            var waiting = Enter(typeof(EzAdsAdMobBannerAdShow), WaitForClosed);
            scene.support.bannerAd.OnBannerAdOpening.Invoke();
            // Only the closed event is configured, so the opening callback sends nothing.
            Assert.Null(waiting.Fsm.LastEvent);
            scene.support.bannerAd.OnBannerAdClosed.Invoke();
            Assert.Same(Closed, waiting.Fsm.LastEvent);
            Assert.Null(left.Fsm.LastEvent);
            // Sending an event does not finish the action; moving to the next state is left to the
            // event.
            Assert.False(waiting.Finished);
        }
    }

    [Fact]
    public void TheBannerHideActionHidesItAndFinishes()
    {
        using (var scene = new AdsScene())
        {
            AdsScene.Frame();
            var hide = Enter(typeof(EzAdsAdMobBannerAdHide), action => { });
            Assert.True(hide.Finished);
            Assert.False(AdsScene.Held<BannerView>(scene.support.bannerAd).IsVisible);
        }
    }

    [Theory]
    [InlineData(typeof(EzAdsAdMobInterstitialAdShow))]
    [InlineData(typeof(EzAdsAdMobRewardedVideoAdShow))]
    public void AShowActionFinishesAtOnceOrSendsTheFirstConfiguredCallbackOnly(Type type)
    {
        using (var scene = new AdsScene())
        {
            // Entered before the first frame, so nothing is shown, and left at once.
            var left = Enter(type, WaitForClosed);
            left.OnExit();
            AdsScene.Frame();
            var atOnce = Enter(type, action => { });
            Assert.True(atOnce.Finished);
            // This log line shows that the ad shown by the at-once action also closed, yet the
            // earlier exited action below got no event from it.
            Assert.Contains("ad callback: ad closed.", scene.Output);
            Assert.Null(left.Fsm.LastEvent);

            var closing = Enter(type, WaitForClosed);
            // With only closed configured, the closing callback is the one that arrives.
            Assert.Same(Closed, closing.Fsm.LastEvent);

            var opening = Enter(type, action => { Wait(action); action.adOpeningEvent = Opening; action.adClosedEvent = Closed; });
            // Both opening and closed are configured; LastEvent is Opening, not Closed, so the
            // later close was not sent after the opening one.
            Assert.Same(Opening, opening.Fsm.LastEvent);
            Assert.False(opening.Finished);
        }
    }

    [Fact]
    public void TheRewardedVideoShowActionSendsTheRewardedEvent()
    {
        using (new AdsScene())
        {
            AdsScene.Frame();
            var show = Enter(typeof(EzAdsAdMobRewardedVideoAdShow), action => { Wait(action); action.adRewardedEvent = Rewarded; action.adClosedEvent = Closed; });
            // Rewarded is still the last event, so the reward comes before the close, and the
            // close is not sent afterwards.
            Assert.Same(Rewarded, show.Fsm.LastEvent);
        }
    }

    [Fact]
    public void TheIsLoadedActionsSendTheLoadedOrTheNotLoadedEvent()
    {
        using (var scene = new AdsScene())
        {
            // Automatic loading is off, so an ad stays not loaded after it is shown; otherwise a
            // reload could make IsLoaded send Loaded again.
            AdsScene.Settings.enableInterstitialAdAutomaticAdLoading = false;
            AdsScene.Settings.enableRewardedVideoAdAutomaticAdLoading = false;
            AdsScene.Frame();
            Action<dynamic> configure = action => { action.adLoadedEvent = Loaded; action.adNotLoadedEvent = NotLoaded; };
            scene.ads.InterstitialAdLoad();
            scene.ads.RewardedVideoAdLoad();
            Assert.Same(Loaded, Enter(typeof(EzAdsAdMobInterstitialAdIsLoaded), configure).Fsm.LastEvent);
            Assert.Same(Loaded, Enter(typeof(EzAdsAdMobRewardedVideoAdIsLoaded), configure).Fsm.LastEvent);
            scene.ads.InterstitialAdShow();
            scene.ads.RewardedVideoAdShow();
            Assert.Same(NotLoaded, Enter(typeof(EzAdsAdMobInterstitialAdIsLoaded), configure).Fsm.LastEvent);
            Assert.Same(NotLoaded, Enter(typeof(EzAdsAdMobRewardedVideoAdIsLoaded), configure).Fsm.LastEvent);
        }
    }

    [Fact]
    public void ErrorCheckAsksForEventsWhenWaitingAndClearsThemWhenFinishingAtOnce()
    {
        // After Reset, load actions finish at once and ErrorCheck clears any configured event.
        // When waiting, setting only the loaded event gets the ALL-events message.
        foreach (var type in new[] { typeof(EzAdsAdMobBannerAdLoad), typeof(EzAdsAdMobInterstitialAdLoad), typeof(EzAdsAdMobRewardedVideoAdLoad) })
        {
            dynamic action = Activator.CreateInstance(type);
            action.Reset();
            action.adLoadedEvent = Loaded;
            Assert.Null(action.ErrorCheck());
            Assert.Null(action.adLoadedEvent);
            Wait(action);
            action.adLoadedEvent = Loaded;
            Assert.Equal("You must configure ALL callback events when Finish Immediately is false!", action.ErrorCheck());
        }
        // Show actions waiting with no event configured get the at-least-one message. When
        // finishing at once, their configured closed event is cleared.
        foreach (var type in new[] { typeof(EzAdsAdMobBannerAdShow), typeof(EzAdsAdMobInterstitialAdShow), typeof(EzAdsAdMobRewardedVideoAdShow) })
        {
            dynamic action = Activator.CreateInstance(type);
            action.Reset();
            action.adClosedEvent = Closed;
            Assert.Null(action.ErrorCheck());
            Assert.Null(action.adClosedEvent);
            Wait(action);
            Assert.Equal("At least one event must be configured when Finish Immediately is false!", action.ErrorCheck());
        }
    }
}
