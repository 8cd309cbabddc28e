/*
 * Drives a reward panel for two Google Mobile Ads formats, an interstitial and a rewarded video.
 * Start localizes the texts and requests both ads. The load and failure handlers then switch each
 * status icon and button caption. The opening, leaving and rewarded handlers add money to the
 * Group_Scripts reached through the MS object and refresh the squad creator's money display.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

public class Reward_Panel_Scripts : MonoBehaviour {

    /// <summary>
    /// A new interstitial replaces this one on each RequestRewardInterstitial call, so
    /// Show_RewardInterstitial needs that request to have run first.
    /// </summary>
    InterstitialAd RewardInter;

    public Button But_Inter;

    public string Reward_IdAds = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

    public string RewInter_IdAds = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    public Button But_Video;

    private RewardBasedVideoAd rewardBasedVideo;

    public Text ti_name;
    public Text ti_descr;
    public Text ti_sbuttontext;
    public Text ti_warning;

    public Text tv_name;
    public Text tv_descr;
    public Text tv_sbuttontext;
    public Text tv_warning;

    public Image Ii_iconStatus;
    public Image Iv_IconStatus;

    public Color Color_Green;
    public Color Color_Red;
    public Color Color_Yel;

    public Sprite sp_Load;
    public Sprite sp_ready;
    public Sprite Sp_not;

    GameObject MS;
    GameObject MGC;

    public GameObject Panel_Get_Rew;

    /// <summary>
    /// Public wrapper that lets a UI event remove the whole panel. The call inside has a GameObject
    /// argument, so it resolves to Object.Destroy rather than to this method.
    /// </summary>
    public void Destroy()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Builds a fresh request with fixed gender and birthday targeting. Each load method passes its
    /// own new request.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .SetGender(Gender.Male)
                .SetBirthday(new System.DateTime(1996, 1, 1))
                .Build();
    }

    /// <summary>
    /// Shows the ad only once it has finished loading; otherwise the call does nothing, and the
    /// caption set by the load handlers tells the player why.
    /// </summary>
    public void Show_RewardInterstitial ()
    {
        if (RewardInter.IsLoaded())
        {
            RewardInter.Show();
        }
        else
        {
 
        }
    }

    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }else
        {
        }
    }

    /// <summary>
    /// Marks the interstitial as ready with the ready sprite, a yellow tint and a localized prompt.
    /// The failure handler below uses the not-available sprite, a red tint and a retry message
    /// instead.
    /// </summary>
    public void HandleRewardInterstitialLoaded(object sender, EventArgs args)
    {
        Ii_iconStatus.sprite = sp_ready;
        Ii_iconStatus.color = Color_Yel;

        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            ti_sbuttontext.text = "Реклама готова, нажмите сюда!";
        }
        else
        {
            ti_sbuttontext.text = "Advertising is ready, click here!";
        }
    }

    public void HandleRewardInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Ii_iconStatus.sprite = Sp_not;
        Ii_iconStatus.color = Color_Red;

        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            ti_sbuttontext.text = "В данный момент реклама недоступна. Попробуйте позднее.";
        }
        else
        {
            ti_sbuttontext.text = "At the moment, advertising is not available. Try again later.";
        }
    }

    /// <summary>
    /// Opening the interstitial pays 2500 at once. Leaving the app from it pays another 5000, so a
    /// player who does both gets 7500.
    /// </summary>
    public void HandleRewardInterstitialOpened(object sender, EventArgs args)
    {
        MGC.GetComponent<Group_Scripts>().Money += 2500;
        // Element 1 of ClassSquadeCreater must carry SquadeUnitInfoScripts; refreshing it makes
        // the new balance visible.
        MS.GetComponent<Main_Scripts>().ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().Refresh_Money_And_Checker();

        Panel_Get_Rew.SetActive(true);
    }

    public void HandleRewardInterstitialLeftApplication(object sender, EventArgs args)
    {
        MGC.GetComponent<Group_Scripts>().Money += 5000;
        MS.GetComponent<Main_Scripts>().ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().Refresh_Money_And_Checker();
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Iv_IconStatus.sprite = sp_ready;
        Iv_IconStatus.color = Color_Yel;

        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            tv_sbuttontext.text = "Реклама готова, нажмите сюда!";
        }
        else
        {
            tv_sbuttontext.text = "Ad is ready, pleas click here!";
        }
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Iv_IconStatus.sprite = Sp_not;
        Iv_IconStatus.color = Color_Red;

        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            tv_sbuttontext.text = "В данный момент реклама недоступна. Попробуйте позднее.";
        }
        else
        {
            tv_sbuttontext.text = "At the moment, advertising is not available. Try again later.";
        }
    }

    /// <summary>
    /// Opening a video only shows the reward panel. The money comes from
    /// HandleRewardBasedVideoRewarded, which pays 7500 when the plugin reports the reward.
    /// </summary>
    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        Panel_Get_Rew.SetActive(true);
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        MGC.GetComponent<Group_Scripts>().Money += 7500;
        MS.GetComponent<Main_Scripts>().ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().Refresh_Money_And_Checker();
        Panel_Get_Rew.SetActive(true);
    }

    /// <summary>
    /// Each call creates a new InterstitialAd and subscribes all four handlers before starting the
    /// load, so the loaded or failed handler receives the outcome of this request.
    /// </summary>
    public void RequestRewardInterstitial()
    {
        //create
        RewardInter = new InterstitialAd(RewInter_IdAds);

        RewardInter.OnAdLoaded += HandleRewardInterstitialLoaded;
        RewardInter.OnAdFailedToLoad += HandleRewardInterstitialFailedToLoad;

        RewardInter.OnAdOpening += HandleRewardInterstitialOpened;
        RewardInter.OnAdLeavingApplication += HandleRewardInterstitialLeftApplication;

        RewardInter.LoadAd(CreateAdRequest());
    }

    public void RequestRewardBasedVideo()
    {
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton that outlives this panel, so OnDestroy removes these
        // handlers again.
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), Reward_IdAds);

        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;

        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // For the video, the money is paid on OnAdRewarded rather than OnAdOpening.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
    }

    // Use this for initialization
    void Start () {
        // Requires a scene object named MS whose Main_Scripts exposes MGC. Every money handler
        // goes through these two references, so those handlers depend on Start having run.
        MS = GameObject.Find("MS");
        MGC = MS.GetComponent<Main_Scripts>().MGC;

        Ii_iconStatus.sprite = sp_Load;
        Iv_IconStatus.sprite = sp_Load;

        // Any stored language other than Rus, including none, selects the English texts. The
        // amounts described match the handlers: 2500 on opening and 5000 on leaving for the
        // interstitial, and 7500 for the video.
        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            //rus
            ti_name.text = "Награда за просмотр стандартной рекламы.";
            ti_descr.text = "Получите 2500$ за просмотр рекламы, а также дополнительно 5000$ за переход по ссылке, если вам понравиться.";
            ti_sbuttontext.text = "Идет загрузка данных. Подождите!";
            ti_warning.text = "Доступно 1 раз в 10 минут!";


            tv_name.text = "Награда за просмотр видео.";
            tv_descr.text = "Получите 7500$ за просмотр видеорекламы.";
            tv_sbuttontext.text = "Идет загрузка данных. Подождите!";
            tv_warning.text = "Доступно 1 раз в 10 минут!";
        }
        else
        {
            //eng
            ti_name.text = "Reward for viewing standard ads.";
            ti_descr.text = "Get $ 2,500 for advertising, as well as an additional $ 5,000 for a link, if you like.";
            ti_sbuttontext.text = "Loading data, please wait!";
            ti_warning.text = "Available once every 10 minutes!";


            tv_name.text = "Reward for watching the video.";
            tv_descr.text = "Get $ 7,500 to view video ads.";
            tv_sbuttontext.text = "Loading data, please wait!";
            tv_warning.text = "Available once every 10 minutes!";
        }

        RequestRewardInterstitial();
        RequestRewardBasedVideo();
    }

    /// <summary>
    /// rewardBasedVideo stays null if RequestRewardBasedVideo never ran, and then there is nothing
    /// to detach.
    /// </summary>
    void OnDestroy()
    {
        if (this.rewardBasedVideo != null)
        {
            this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;

            this.rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        }
    }
}
