// Stand-in for the Google Mobile Ads SDK: every request fills at once, and an ad prints what the
// player sees of it. An interstitial stays on screen until the viewer closes it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class RewardBasedVideoAd { }

    public class InterstitialAd
    {
        // The interstitial on screen, until the viewer closes it.
        public static InterstitialAd showing;

        bool loaded, used;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        // An interstitial is single-use: once shown, it loads no other ad.
        public void LoadAd(AdRequest request) => loaded = !used;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            used = true;
            showing = this;
            Console.WriteLine("interstitial ad on screen");
        }

        // The viewer closes the ad.
        public void Close()
        {
            showing = null;
            Console.WriteLine("interstitial ad closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        readonly AdPosition position;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

        // A loaded banner appears.
        public void LoadAd(AdRequest request)
        {
            Say("loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show() => Say("shown");

        public void Hide() => Say("hidden");

        public void Destroy() => Say("destroyed");

        void Say(string what) => Console.WriteLine("banner at " + position + " " + what);
    }
}
