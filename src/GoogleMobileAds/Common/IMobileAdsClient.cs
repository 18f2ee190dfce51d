/*
 * One-method contract for starting the ads SDK with an app ID.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}
