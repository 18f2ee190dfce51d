using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using AppAdvisory.Ads;

/// <summary>
/// Network choice per ad format. NULL selects no network for that format.
/// </summary>
public enum BannerNetwork
{
    Admob,
    NULL
}

public enum ButtonTypes
{
    NotDefined,
    Previous,
    Next
}

public enum FacebookBannerPosition
{
    Top,
    Bottom
}

public enum InterstitialNetwork
{
    Admob,
    NULL
}

/// <summary>
/// Rewarded video can come from Admob, Unity Ads or AdColony. VideoNetwork below has no Admob
/// option.
/// </summary>
public enum RewardedVideoNetwork
{
    Admob,
    UnityAds,
    ADColony,
    NULL
}

public enum ChildrenPrivacy
{
    ChildDirected,
    NotChildDirected,
    NONE
}

public enum VideoNetwork
{
    UnityAds,
    ADColony,
    NULL
}

namespace AppAdvisory.Ads
{
    /// <summary>
    /// Base of every ad-network interface: each network is set up through Init and identified by
    /// Name.
    /// </summary>
    public interface IIBase
    {
        /// <summary>
        /// Init the Ads configuration
        /// </summary>
        void Init();

        /// <summary>
        /// Get Name of Network / Advertisement
        /// </summary>
        string Name();
    }

    public interface IBanner : IIBase
    {
        /// <summary>
        /// Show Banner
        /// </summary>
        void ShowBanner();

        /// <summary>
        /// Hide Banner
        /// </summary>
        void HideBanner();

        /// <summary>
        /// Destroy the banner
        /// </summary>
        void DestroyBanner();
    }

    /// <summary>
    /// The startup interstitial is a separate slot from the regular one, with its own ready, cache
    /// and show methods.
    /// </summary>
    public interface IInterstitial : IIBase
    {
        /// <summary>
        /// Check if Interstitial is ready
        /// </summary>
        bool IsReadyInterstitial();

        /// <summary>
        /// Check if StartUp Interstitial is ready
        /// </summary>
        bool IsReadyInterstitialStartup();

        /// <summary>
        /// Cache / Request New Interstitial
        /// </summary>
        void CacheInterstitial();

        /// <summary>
        /// Cache / Request New StartUp Interstitial (If Exists)
        /// </summary>
        void CacheInterstitialStartup();

        /// <summary>
        /// Show Interstitial Ad
        /// </summary>
        /// <param name="succes">Callback Success / Failed</param>
        void ShowInterstitial(Action<bool> succes);

        /// <summary>
        /// Show StartUp Interstitial Ad
        /// </summary>
        /// <param name="succes">Callback Success / Failed</param>
        void ShowInterstitialStartup(Action<bool> succes);

        /// <summary>
        /// Method that you must call in this events(system.actions)
        /// </summary>
        void NotifyInterstitialOpened();
        /// <summary>
        /// Counterpart of NotifyInterstitialOpened, covered by the note above.
        /// </summary>
        void NotifyInterstitialClosed();
    }

    /// <summary>
    /// Unlike ShowVideoAds, ShowRewardedVideo reports success or failure through its callback, so a
    /// reward can depend on the result.
    /// </summary>
    public interface IRewardedVideo : IIBase
    {
        /// <summary>
        /// Check if Video is Ready
        /// </summary>
        bool IsReadyRewardedVideo();

        /// <summary>
        /// Cache / Request Video Ads
        /// </summary>
        void CacheRewardedVideo();

        /// <summary>
        /// Show Rewarded Video Ad
        /// </summary>
        /// <param name="success">Success / Failed</param>
        void ShowRewardedVideo(Action<bool> success);
    }

    /// <summary>
    /// ShowVideoAds takes no callback, so callers cannot learn whether a video played.
    /// </summary>
    public interface IVideoAds : IIBase
    {
        /// <summary>
        /// Check if Video is Ready
        /// </summary>
        bool IsReadyVideoAds();

        /// <summary>
        /// Cache / Request Video Ads
        /// </summary>
        void CacheVideoAds();

        /// <summary>
        /// Show Video Ad
        /// </summary>
        void ShowVideoAds();

        /// <summary>
        /// Same open and close notification pair as IInterstitial, here for video ads.
        /// </summary>
        void NotifyVideoInterstitialOpened();
        void NotifyVideoInterstitialClosed();
    }
}
