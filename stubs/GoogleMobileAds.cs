// Stand-in for the AdMob ad SDK (GoogleMobileAds.Api), an ad service that is not rebuilt: a plain
// stand-in that lets the game's code run. It serves no ads. A load succeeds once the SDK has been
// initialized and when the ad unit ID is set; a shown ad is closed at once, as by its viewer. The
// callbacks are raised during the call that causes them, and a destroyed ad raises nothing.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Stores the app ID passed to Initialize so that Ad.Load can refuse to load before it is set;
    /// the SDK's own Initialize starts the ad service and offers no AppId property to read back.
    /// </summary>
    public class MobileAds
    {
        public static string AppId { get; private set; }

        public static void Initialize(string appId)
        {
            AppId = appId;
        }
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize IABBanner = new AdSize(468, 60);
        public static readonly AdSize Leaderboard = new AdSize(728, 90);
        // As wide as the screen, so it has no fixed size.
        public static readonly AdSize SmartBanner = new AdSize(0, 0);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public class AdRequest
    {
        public List<string> TestDevices { get; } = new List<string>();
        public List<string> Keywords { get; } = new List<string>();
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();
        public bool? TagForChildDirectedTreatment { get; private set; }
        public Gender? Gender { get; private set; }
        public DateTime? Birthday { get; private set; }

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.TestDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                request.Keywords.Add(keyword);
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                request.TagForChildDirectedTreatment = tagForChildDirectedTreatment;
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                request.Gender = gender;
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                request.Birthday = birthday;
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Carries no fields in this stub, unlike the SDK's Reward, which gives the reward's Type and
    /// Amount.
    /// </summary>
    public class Reward : EventArgs
    {
    }

    // What the three kinds of ad share: their callbacks, the request each was last loaded with,
    // and whether it is loaded.
    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
#pragma warning disable CS0067 // Raised on a click, which the stand-in has no user to make.
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067

        private bool destroyed;
        private bool loaded;

        public AdRequest Request { get; private set; }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Destroy()
        {
            destroyed = true;
        }

        protected void Load(AdRequest request, string adUnitId)
        {
            if (destroyed)
            {
                return;
            }
            Request = request;
            loaded = MobileAds.AppId != null && !string.IsNullOrEmpty(adUnitId);
            if (loaded)
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                var reason = MobileAds.AppId == null ? "The SDK has not been initialized." : "The ad unit ID is empty.";
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = reason });
            }
        }

        // The viewer opens a loaded ad, plays it and closes it; after that it is no longer loaded.
        protected void Play(Action playing)
        {
            if (destroyed || !loaded)
            {
                return;
            }
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            playing();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            AdSize = adSize;
            Position = position;
        }

        public BannerView(string adUnitId, AdSize adSize, int x, int y)
        {
            this.adUnitId = adUnitId;
            AdSize = adSize;
            X = x;
            Y = y;
        }

        public AdSize AdSize { get; private set; }
        public AdPosition Position { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public bool IsVisible { get; private set; }

        public void LoadAd(AdRequest request)
        {
            Load(request, adUnitId);
        }

        public void Show()
        {
            IsVisible = true;
        }

        public void Hide()
        {
            IsVisible = false;
        }
    }

    public class InterstitialAd : Ad
    {
        private readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load(request, adUnitId);
        }

        public void Show()
        {
            Play(() => { });
        }
    }

    // One for the app; the ad unit ID comes with each load.
    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        private RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load(request, adUnitId);
        }

        public void Show()
        {
            Play(() =>
            {
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                OnAdRewarded?.Invoke(this, new Reward());
            });
        }
    }
}
