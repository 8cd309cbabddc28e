// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): banner, interstitial and rewarded video. Ads are
// not fetched or drawn; an interstitial or video asked for loads at the next frame (or fails to when
// Application.internetReachability says there is no network), and Show raises the events that the service would
// raise. Not Google's code.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs { }
    public enum AdPosition { Top }
    public enum Gender { Male }
    public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }

    public class AdRequest
    {
        public class Builder
        {
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs { public string Type { get; set; } public double Amount { get; set; } }

    public static class MobileAds { public static void Initialize(string appId) { } }

    // Nothing is drawn, and the game reads nothing back from its banner.
    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
        public void Show() { }
        public void Hide() { }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            Frames.Later(() =>
            {
                loaded = Frames.Online;
                if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            });
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance = new RewardBasedVideoAd();
        bool loaded;
        public static RewardBasedVideoAd Instance { get { return instance; } }
        internal static void ResetInstance() { instance = new RewardBasedVideoAd(); }
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Frames.Later(() =>
            {
                loaded = Frames.Online;
                if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            });
        }

        public bool IsLoaded() { return loaded; }

        // The video is watched to its end: it opens, then rewards the viewer once.
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
        }
    }
}
