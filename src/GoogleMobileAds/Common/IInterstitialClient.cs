namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal interface that Interstitial adapters must implement.
    /// </summary>
    public interface IInterstitialClient
    {
        /// <summary>
        /// Occurs when an interstitial ad is successfully loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs when an interstitial ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when an interstitial ad opens an overlay that covers the
        /// screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when the user returns from the app after an interstitial ad
        /// has opened.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when an interstitial ad is opened in the context of an app
        /// leaving. This will be followed by OnAdOpen.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an interstitial ad to show later.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Check if an interstitial ad has been loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Show the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
