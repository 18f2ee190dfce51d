using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Lifecycle is CreateInterstitialAd, then LoadAd, then ShowInterstitial once IsLoaded is true,
    /// then DestroyInterstitial. Showing before a load completes shows nothing.
    /// </summary>
    public interface IInterstitialClient
    {
        // Interstitial callback events.
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// LoadAd has no return value, so load failure is reported only through this event.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>Creates an interstitial ad using the specified ad unit ID.</summary>
        /// <param name="adUnitId">The ad unit ID to use for the interstitial ad.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>Loads an interstitial ad with the specified request.</summary>
        /// <param name="request">Ad shared attributes when requesting an ad.</param>.
        void LoadAd(AdRequest request);

        /// <summary>Return whether an interstitial ad has been loaded.</summary>
        /// <returns>true if an interstitial ad has been loaded.</returns>
        bool IsLoaded();

        /// <summary>If loaded, shows the interstitial ad.</summary>
        void ShowInterstitial();

        /// <summary> Destroys the interstitial ad.</summary>
        void DestroyInterstitial();
    }
}
