/*
 * Builds a scene by hand and drives it: an ads host with debug output, a tilting weapon and a kept
 * object, then three thirty-frame runs with the mouse axes held, printing the weapon's rotation
 * after each. The first frame run is also where each behaviour added so far gets its Start. It
 * then passes each EzAds PlayMaker action in turn through Enter, which plays the host's part for
 * one state. It ends with Application.Quit, which sends OnApplicationQuit to each live behaviour.
 */
using System;
using ControlFreak2;
using Dalralia.Ads;
using Dalralia.Ads.Internal;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

// The host's part: what the engine's scene would hold, and the frames that the engine would run.
public static class Program
{
    public static void Main()
    {
        var adsObject = new GameObject("EzAds");
        // AddComponent runs Awake at once, so enableDebug is set only after EzAds' Awake has run,
        // though still before the first frame runs Start.
        adsObject.AddComponent<EzAds>().enableDebug = true;
        adsObject.AddComponent<EzAdMobSupport>();
        var weapon = new GameObject("Weapon").AddComponent<TiltWeapon>();
        weapon.on = true;
        var keeper = new GameObject("Keeper");
        keeper.AddComponent<DontDestroyOnLoad>();

        // These inputs stay set for all three runs because nothing clears the axes, so only the
        // weapon's switch and the lock state change between runs.
        CFCursor.lockState = CursorLockMode.Locked;
        Input.axes["Mouse X"] = 0.4f;
        Input.axes["Mouse Y"] = 0.2f;
        // Thirty frames of 1/60 s each make half a second of game time.
        RunFrames(30);
        Console.WriteLine("Weapon tilted, after 30 frames: " + weapon.transform.localRotation.eulerAngles);
        weapon.on = false;
        RunFrames(30);
        Console.WriteLine("Weapon off, 30 frames later: " + weapon.transform.localRotation.eulerAngles);
        weapon.on = true;
        // The axes are unchanged here, so this run differs from the first only in the cursor's
        // lock state.
        CFCursor.lockState = CursorLockMode.None;
        RunFrames(30);
        Console.WriteLine("Cursor unlocked, 30 frames later: " + weapon.transform.localRotation.eulerAngles);
        Console.WriteLine("Keeper kept across scene loads: " + keeper.keptOnLoad);

        // A short run of states, each with one EzAds action, as PlayMaker would run them.
        Enter(new EzAdsAdMobBannerAdLoad(), action =>
        {
            action.finishImmediately.Value = false;
            action.adLoadedEvent = new FsmEvent("BANNER LOADED");
            action.adFailedToLoadEvent = new FsmEvent("BANNER FAILED");
        });
        Enter(new EzAdsAdMobBannerAdShow(), action => { });
        Enter(new EzAdsAdMobBannerAdHide(), action => { });
        Enter(new EzAdsAdMobInterstitialAdLoad(), action => { });
        Enter(new EzAdsAdMobInterstitialAdIsLoaded(), action =>
        {
            action.adLoadedEvent = new FsmEvent("INTERSTITIAL READY");
            action.adNotLoadedEvent = new FsmEvent("INTERSTITIAL NOT READY");
        });
        Enter(new EzAdsAdMobInterstitialAdShow(), action =>
        {
            action.finishImmediately.Value = false;
            action.adClosedEvent = new FsmEvent("INTERSTITIAL CLOSED");
        });
        Enter(new EzAdsAdMobRewardedVideoAdLoad(), action => { });
        Enter(new EzAdsAdMobRewardedVideoAdIsLoaded(), action =>
        {
            action.adLoadedEvent = new FsmEvent("VIDEO READY");
            action.adNotLoadedEvent = new FsmEvent("VIDEO NOT READY");
        });
        Enter(new EzAdsAdMobRewardedVideoAdShow(), action =>
        {
            action.finishImmediately.Value = false;
            action.adRewardedEvent = new FsmEvent("VIDEO REWARDED");
        });
        // A mistake: waiting for the banner's callbacks with no event to send.
        Enter(new EzAdsAdMobBannerAdShow(), action => action.finishImmediately.Value = false);
        Application.Quit();
    }

    // The host's part for one action: added to a state (Reset), configured, checked, entered, left.
    private static void Enter<T>(T action, Action<T> configure) where T : FsmStateAction
    {
        var name = typeof(T).Name;
        // Reset runs before configure, as adding an action to a state does, so the values set by
        // configure are the ones that ErrorCheck and OnEnter see.
        action.Reset();
        configure(action);
        var error = action.ErrorCheck();
        if (error != null)
        {
            Console.WriteLine(name + " ErrorCheck: " + error);
        }
        action.OnEnter();
        // Each action owns its own Fsm, and Fsm.Event ignores a null event, so "none" means this
        // action sent no configured event.
        var sent = action.Fsm.LastEvent == null ? "none" : action.Fsm.LastEvent.Name;
        Console.WriteLine(name + ": finished " + action.Finished + ", event sent " + sent);
        action.OnExit();
    }

    private static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame(1f / 60f);
        }
    }
}
