/*
 * Enumerations for the in-app purchase engagement kind and the ad zone type; the members keep the
 * AdColony prefixes.
 */
namespace AdColony
{
    public enum AdsIAPEngagementType
    {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    }

    public enum AdZoneType
    {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    }
}
