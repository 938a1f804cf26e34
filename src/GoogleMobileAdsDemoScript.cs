/*
 * Loads and shows interstitial and rewarded video ads through the Google Mobile Ads SDK, and pays
 * out the video reward. Awake finds the saverecompensa on the object tagged Respawn and
 * initialises the SDK. Start schedules the first loads and attaches handlers to the shared
 * rewarded-video object. Failed loads and closed interstitials trigger a new request, which keeps
 * an ad in flight. A granted reward is saved and reported to btVideo.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    /// <summary>
    /// Awake looks this up by tag, so any Inspector value here is replaced.
    /// </summary>
    public saverecompensa saveScript;
    /// <summary>
    /// Rewarded videos are requested only when this is true; interstitials are requested either
    /// way.
    /// </summary>
    public bool estoyenmapa;
    public BotonVideo btVideo;


    /// <summary>
    /// Replaced on every RequestInterstitial call, and the previous instance is destroyed first.
    /// </summary>
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    private void Awake()
    {
        saveScript = GameObject.FindGameObjectWithTag("Respawn").GetComponent<saverecompensa>();
        string appId = "YOUR_ADMOB_APP_ID";

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

    }
    

    public void Start()
    {
        if (estoyenmapa)
        {
            // Invoke delays the call, so it runs after the rest of Start has stored
            // rewardBasedVideo and attached the handlers.
            Invoke("RequestRewardBasedVideo", 1f);
        }
        Invoke("RequestInterstitial", 4f);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    private void OnDestroy()
    {
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// Every load uses a default request with no extra settings.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }

    /// <summary>
    /// Called at start, after a failed load, after an ad closes, and when ShowInterstitial finds
    /// nothing ready.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Clean up interstitial ad before creating a new one.
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }

        // Create an interstitial.
        this.interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }

    /// <summary>
    /// When nothing is loaded, this call shows nothing and starts a new load, so a later call may
    /// find an ad ready.
    /// </summary>
    public void ShowInterstitial()
    {
        
       if (this.interstitial != null && this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            this.RequestInterstitial();
        }
        
       
    }

    /// <summary>
    /// Unlike interstitials, a missing video is only logged and not requested.
    /// </summary>
    public void ShowRewardBasedVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet");
        }

    }
    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Requests again at once on every failure.
    /// </summary>
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.RequestInterstitial();
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    /// <summary>
    /// A shown interstitial cannot be shown again, so closing it loads the next one.
    /// </summary>
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        this.RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion


    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Same immediate retry for rewarded videos.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Sets the reward flag, persists it with Guardar, then lets btVideo re-check; the reward type
    /// and amount in args are not read.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        saveScript.recompensa = true;
        saveScript.Guardar();
        btVideo.Comprobar();
    }
    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

 
  
    #endregion
}
