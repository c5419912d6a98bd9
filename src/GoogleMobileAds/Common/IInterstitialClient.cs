using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the common interface for all platforms with interstitial ad functionality within the
    // Google Mobile Ads Unity Plugin.
    public interface IInterstitialClient
    {
        // Raised when an ad is loaded into the interstitial.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the interstitial.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad returns from an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when an ad leaves the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the interstitial.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Returns true when the interstitial ad has loaded and is ready to be show. False if
        // otherwise.
        bool IsLoaded();

        // Show the interstitial ad on the screen.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
