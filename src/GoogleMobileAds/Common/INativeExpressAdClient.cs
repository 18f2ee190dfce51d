using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same lifecycle as the interstitial client: create, load, show or hide, then destroy. The two
    /// create overloads place the view by AdPosition or by top-left x and y in DP pixels. Hiding
    /// removes the view without destroying it, so it can be shown again.
    /// </summary>
    public interface INativeExpressAdClient
    {
        // Native Express callback events.
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// LoadAd returns nothing, so a failed load is visible only through this event.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// Raised when the ad sends the user out of the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary> Creates a native express ad view using the specified ad unit ID.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID to use for the native express ad view.</param>
        /// <param name="adSize"> The native express ad view size.</param>
        /// <param name="position">The position to place the native ad view within the containing UI View.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary> Creates a native express ad view using the specified ad unit ID with
        /// the size and position of the ad derived from the specified parameters.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID to use for the native express ad view.</param>
        /// <param name="adSize"> The native express ad view size.</param>
        /// <param name="x"> The x-coordinate of the top-left corner of the view in DP pixels.</param>
        /// <param name="y"> The y-coordinate of the top-left corner of the view in DP pixels.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary> Loads a native express ad with the specified request.
        /// </summary>
        /// <param name="request"> Ad shared attributes when requesting an ad</param>.
        void LoadAd(AdRequest request);

        /// <summary> Shows the native express ad view by attaching it to the Window Content View.
        /// The ad will be added using its size and position attribute.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary> Hides the native express ad view by removing it from its mParentView.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary> Destroys the native express ad view.</summary>
        void DestroyNativeExpressAdView();
    }
}
