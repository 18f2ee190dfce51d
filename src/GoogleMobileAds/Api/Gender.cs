/// Gender configuration for ads
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is first, so it is the default value (0).
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// CustomTemplate is the only native ad type.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate
    }
}
