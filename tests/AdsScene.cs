using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Dalralia.Ads;
using Dalralia.Ads.Internal;
using UnityEngine;
using Xunit;

// A scene object with EzAds and EzAdMobSupport, as the example builds it, with the console
// captured. Disposing it puts back the settings asset and the network.
public sealed class AdsScene : IDisposable
{
    public readonly GameObject gameObject = new GameObject("EzAds");
    public readonly EzAds ads;
    public readonly EzAdMobSupport support;
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    public AdsScene()
    {
        Console.SetOut(output);
        ads = gameObject.AddComponent<EzAds>();
        ads.enableDebug = true;
        support = gameObject.AddComponent<EzAdMobSupport>();
    }

    public static AdsSettings.AdMobSettings Settings
    {
        get { return AdsSettings.Instance.adMobSettings; }
    }

    public string Output
    {
        get { return output.ToString(); }
    }

    public int Count(string message)
    {
        return Output.Split(message).Length - 1;
    }

    // Each of EzAds' nine ad calls once, when none may answer that an ad is loaded.
    public void CallEveryAd()
    {
        ads.BannerAdLoad();
        ads.BannerAdShow();
        ads.BannerAdHide();
        ads.InterstitialAdLoad();
        Assert.False(ads.InterstitialAdIsLoaded());
        ads.InterstitialAdShow();
        ads.RewardedVideoAdLoad();
        Assert.False(ads.RewardedVideoAdIsLoaded());
        ads.RewardedVideoAdShow();
    }

    public static void Frame(float seconds = 0.5f)
    {
        EngineLoop.RunFrame(seconds);
    }

    // The ad SDK's object that a wrapper holds, such as the banner's BannerView.
    public static T Held<T>(object wrapper)
    {
        return (T)wrapper.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Single(field => field.FieldType == typeof(T)).GetValue(wrapper);
    }

    public void Dispose()
    {
        UnityEngine.Object.Destroy(gameObject);
        Console.SetOut(console);
        AdsSettings.Instance.adMobSettings = Resources.Load<AdsSettings>("EZT/Ads/Settings/AdsSettings").adMobSettings;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
