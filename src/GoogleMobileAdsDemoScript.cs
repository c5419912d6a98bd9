/*
 * Wraps the Google Mobile Ads plugin for banner, interstitial, native express and rewarded video
 * ads. Each Request method loads one format, and ShowInterstitial and ShowRewardBasedVideo also
 * check that their ad has loaded. Banner, interstitial and native express ads are recreated on
 * every request, with the old one destroyed and new handlers attached. Rewarded video instead uses
 * the plugin's shared singleton, whose handlers are attached in Start. Every event handler only
 * prints a log message, so none of them changes game state.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

// Example script showing how to invoke the Google Mobile Ads Unity plugin.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private static string outputMessage = string.Empty;

    /// <summary>
    /// Assigned only in RequestBanner; ShowBanner and HideBanner use it directly, so RequestBanner
    /// must run first.
    /// </summary>
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private InterstitialAd interstitial1;
    private NativeExpressAdView nativeExpressAdView;
    /// <summary>
    /// Holds RewardBasedVideoAd.Instance, set in Start and again in RequestRewardBasedVideo, so
    /// both refer to one plugin-wide object.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Holds a smoothed frame time: starting from 0, one Update with a 0.02 second frame moves it
    /// to 0.002, and steady frames bring it closer to 0.02.
    /// </summary>
    private float deltaTime = 0.0f;

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    /// <summary>
    /// Start must run before ShowRewardBasedVideo, which reads rewardBasedVideo; the handlers added
    /// here stay attached because later loads reuse the same instance.
    /// </summary>
    public void Start()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }
    public void Update()
    {
        // Calculate simple moving average for time to render screen. 0.1 factor used as smoothing
        // value.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    /// <summary>
    /// Shared by the banner, interstitial and native express loads; it registers the simulator and
    /// one fixed device as test devices, and adds a keyword, gender and birthday targeting, a
    /// child-directed flag of false and a background colour extra.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    /// <summary>
    /// Replaces any existing banner with a new smart banner at the bottom of the screen, attaches
    /// its handlers and starts loading.
    /// </summary>
    public void RequestBanner()
    {
        string adUnitID = "YOUR_BANNER_AD_UNIT_ID";

        // Destroy the previous banner, so that it does not stay on screen out of reach.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitID, AdSize.SmartBanner, AdPosition.Bottom);

        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += this.HandleAdOpened;
        // Called when the user is about to return to the application after clicking on an ad.
        bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// Every call destroys the previous InterstitialAd, makes a new one and attaches fresh handlers
    /// to it.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitID);
        // Register for ad events.
        interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += this.HandleInterstitialOpened;
        interstitial.OnAdClosed += this.HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// Follows the same destroy, create, register and load sequence as RequestBanner, using a fixed
    /// 320 by 150 size at the top of the screen.
    /// </summary>
    public void RequestNativeExpressAdView()
    {
        string adUnitID = string.Empty;

        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }

        // Create a native express ad at the top of the screen.
        nativeExpressAdView = new NativeExpressAdView(
                adUnitID, new AdSize(320, 150), AdPosition.Top);

        // Register for ad events.
        nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
        nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpressAdFailedToLoad;
        nativeExpressAdView.OnAdOpening += this.HandleNativeExpressAdOpened;
        nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
        nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;

        // Load a native express ad.
        nativeExpressAdView.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// The left-application handler is taken off the shared singleton before it is added, so it
    /// stays attached once however often this is called.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        // This request is built plainly and skips the test devices and targeting that
        // CreateAdRequest adds.
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    /// <summary>
    /// Shows the banner created by RequestBanner without checking whether it has loaded.
    /// </summary>
    public void ShowBanner()
    {
        bannerView.Show();
    }

    /// <summary>
    /// Hides the banner without destroying it, so ShowBanner can bring the same banner back.
    /// </summary>
    public void HideBanner()
    {
        bannerView.Hide();
    }

    /// <summary>
    /// Requires RequestInterstitial to have run so that interstitial is set; if the ad is still
    /// loading or failed to load, this only logs and nothing is shown.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }

    /// <summary>
    /// Works after Start alone, since rewardBasedVideo is set there; when no video is loaded it
    /// only logs.
    /// </summary>
    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            print("Reward based video ad is not ready yet");
        }
    }
    public void DetectExitVideoReward()
    {
    }


    #region Banner callback handlers

    /// <summary>
    /// Attached in RequestBanner; like every handler below, it only prints and changes nothing.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    /// <summary>
    /// args.Message carries the plugin's reason for the failed load.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    /// <summary>
    /// Attached anew to each InterstitialAd that RequestInterstitial creates.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region Native express ad view callback handlers

    /// <summary>
    /// Attached anew to each NativeExpressAdView that RequestNativeExpressAdView creates.
    /// </summary>
    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpressAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLeftApplication event received");
    }

    #endregion

    #region RewardBasedVideo callback handlers

    /// <summary>
    /// Attached once in Start to the shared rewarded-video singleton.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Reads the reward type and amount the plugin reports and only prints them; no coins or other
    /// state are updated here.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion
}
