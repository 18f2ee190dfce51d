// Plain stand-in for AppAdvisory's ad manager and the ad networks behind it: no ad is fetched or
// shown; each ad it would show prints a line, and a rewarded video always counts as watched.
// Also the GoogleMobileAds.Api types that only the interfaces in src/GoogleMobileAds name.
using System;
using UnityEngine;

namespace AppAdvisory.Ads
{
    public class AdsManager
    {
        public static readonly AdsManager instance = new AdsManager();

        // Kept with the player's other flags, so a bought no-ads outlives the program.
        static bool NoAds => PlayerPrefs.GetInt("noAdsPurchased") == 1;

        public void ShowInterstitial() { if (!NoAds) Debug.Log("Ad: interstitial"); }
        public void ShowVideoAds() { if (!NoAds) Debug.Log("Ad: video"); }
        public void SetNoAdsPuschased() => PlayerPrefs.SetInt("noAdsPurchased", 1);

        public void ShowRewardedVideo(Action<bool> success)
        {
            Debug.Log("Ad: rewarded video");
            success(true);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public class AdPosition { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
