// SCAFFOLD issue 3: Google Mobile Ads declarations so that the build compiles; to be written as the stand-in.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }
    public enum AdPosition { Top, Bottom }
    public enum Gender { Unknown, Male, Female }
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
        public InterstitialAd(string adUnitId) { }
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public void LoadAd(AdRequest request) { }
        public bool IsLoaded() { return false; }
        public void Show() { }
        public void Destroy() { }
    }
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public void LoadAd(AdRequest request, string adUnitId) { }
        public bool IsLoaded() { return false; }
        public void Show() { }
    }
}
