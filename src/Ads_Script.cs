/*
 * Requests and shows AdMob interstitial and rewarded video ads, and reports how they turn out to
 * the Ads_Panel_Script on Ads_Panel when that object is set. Start picks one of two id sets and
 * initializes the SDK. A request method then loads an ad, and its loaded handler calls the
 * matching Show method. That method either tells the panel the ad is ready or shows the ad
 * directly. An opened interstitial credits 5000 through the panel, and the rewarded video's reward
 * event credits 10000.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads_Script : MonoBehaviour
{
    public GameObject Ads_Panel;
    /// <summary>
    /// Each request_inter_* call replaces this; Show_Inter and OnDestroy read it, so Show_Inter
    /// needs an earlier request.
    /// </summary>
    public InterstitialAd RewardInter;
    public RewardBasedVideoAd rewardBasedVideo;
    public bool Priority_Video;

    private string adInterId_1 = "ca-app-pub-0000000000000000/0000000001";
    private string adInterId_2 = "ca-app-pub-0000000000000000/0000000001";
    private string adVideoId = "ca-app-pub-0000000000000000/0000000002";
    private string adGameId = "ca-app-pub-0000000000000000~0000000000";

    public void Start()
    {

        // Random.value lies in [0,1], so about 35% of sessions swap all four ids for the second
        // set; this happens once, before MobileAds.Initialize, so every later request uses that
        // set.
        if(UnityEngine.Random.value > 0.65f)
        {
            adInterId_1 = "ca-app-pub-1111111111111111/1111111111";
            adInterId_2 = "ca-app-pub-1111111111111111/1111111112";
            adVideoId = "ca-app-pub-1111111111111111/1111111113";
            adGameId = "ca-app-pub-1111111111111111~1111111110";
        }
        MobileAds.Initialize(adGameId);
    }

    public void request_inter_time()
    {
        // Each call builds a new interstitial with the second id and subscribes its handlers;
        // loading is asynchronous, and HandleRewardInterstitialLoaded shows the ad once it is
        // ready.
        RewardInter = new InterstitialAd(adInterId_2);
        RewardInter.OnAdLoaded += HandleRewardInterstitialLoaded;
        RewardInter.OnAdFailedToLoad += HandleRewardInterstitialFailedToLoad;
        RewardInter.OnAdOpening += HandleRewardInterstitialOpened;
        RewardInter.OnAdLeavingApplication += HandleRewardInterstitialLeftApplication;
        RewardInter.LoadAd(CreateAdRequest());
    }

    public void request_inter_infinity()
    {
        // Same flow as request_inter_time, but with the first interstitial id.
        RewardInter = new InterstitialAd(adInterId_1);
        RewardInter.OnAdLoaded += HandleRewardInterstitialLoaded;
        RewardInter.OnAdFailedToLoad += HandleRewardInterstitialFailedToLoad;
        RewardInter.OnAdOpening += HandleRewardInterstitialOpened;
        RewardInter.OnAdLeavingApplication += HandleRewardInterstitialLeftApplication;
        RewardInter.LoadAd(CreateAdRequest());
    }

    public void request_video()
    {
        // RewardBasedVideoAd is a shared instance, so the handlers are removed before being
        // added again and each event fires them once however often this is called.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // The load uses the chosen video id; when it succeeds, HandleRewardBasedVideoLoaded calls
        // Show_Video.
        rewardBasedVideo.LoadAd(CreateAdRequest(), adVideoId);
    }

    public void Show_Inter()
    {
        // Does nothing until the ad is loaded; when a panel is present, the panel is told the ad
        // is ready instead of the ad being shown, so the panel decides when to display it.
        if (RewardInter.IsLoaded())
        {
            if(Ads_Panel)
            {
                Ads_Panel.GetComponent<Ads_Panel_Script>().Inter_is_Ready();
            }
            else RewardInter.Show();
        }
    }

    public void Show_Video()
    {
        // Same rule as Show_Inter: nothing until loaded, and the panel takes precedence over
        // showing directly.
        if (rewardBasedVideo.IsLoaded())
        {
            if (Ads_Panel)
            {
                Ads_Panel.GetComponent<Ads_Panel_Script>().Video_is_Ready();
            }
            else
            {
                rewardBasedVideo.Show();
            }
        }
    }

    private AdRequest CreateAdRequest()
    {
        // Every request carries the same fixed gender and birthday targeting values.
        return new AdRequest.Builder()
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(2005, 1, 1))
            .Build();
    }

    public void HandleRewardInterstitialLoaded(object sender, EventArgs args)
    {
        // Calling Show_Inter from the load callback means a request leads straight to display or a
        // panel notice, with no further call needed.
        Show_Inter();

    }

    public void HandleRewardInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // With no panel set, a failed load is silent.
        if(Ads_Panel)
        {
            Ads_Panel.GetComponent<Ads_Panel_Script>().Inter_is_Failed();
        }
    }

    public void HandleRewardInterstitialOpened(object sender, EventArgs args)
    {
        if (Ads_Panel)
        {
            // The 5000 reward is granted when the interstitial opens, not when it closes, and only
            // if a panel exists.
            Ads_Panel.GetComponent<Ads_Panel_Script>().Reward_is_Received(5000);
        }
    }

    public void HandleRewardInterstitialLeftApplication(object sender, EventArgs args)
    {

    }

    private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Show_Video();
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if(Ads_Panel)
        {
            Ads_Panel.GetComponent<Ads_Panel_Script>().Video_is_Failed();
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        // The panel is credited a fixed 10000, whatever type and amount the reward carries.
        var rewardAmount = 10000;
        if(Ads_Panel)
        {
            Ads_Panel.GetComponent<Ads_Panel_Script>().Reward_is_Received(rewardAmount);
        }
    }

    private void OnDestroy()
    {
        // Handlers are detached before the interstitial is destroyed; the shared video instance is
        // only unsubscribed, never destroyed.
        if (RewardInter != null)
        {
            RewardInter.OnAdLoaded -= HandleRewardInterstitialLoaded;
            RewardInter.OnAdFailedToLoad -= HandleRewardInterstitialFailedToLoad;
            RewardInter.OnAdOpening -= HandleRewardInterstitialOpened;
            RewardInter.OnAdLeavingApplication -= HandleRewardInterstitialLeftApplication;
        }

        if (rewardBasedVideo != null)
        {
            rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        }

        if (RewardInter != null)
        {
            RewardInter.Destroy();
        }
    }
}
