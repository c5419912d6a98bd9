using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the common interface for all platforms with native express ad functionality within
    // the Google Mobile Ads Unity Plugin.
    public interface INativeExpressAdClient
    {
        // Raised when an ad is loaded into the native express ad view.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the native express ad view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad returns from an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when an ad leaves the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a custom position native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the native express ad view on the screen.
        void ShowNativeExpressAdView();

        // Hides the native express ad view from the screen.
        void HideNativeExpressAdView();

        // Destroys the native express ad view.
        void DestroyNativeExpressAdView();
    }
}
