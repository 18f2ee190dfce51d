/*
 * Enumerates ad orientation choices: portrait, landscape or all orientations.
 */
namespace AdColony
{
    public enum AdOrientationType
    {
        AdColonyOrientationPortrait,
        AdColonyOrientationLandscape,
        AdColonyOrientationAll
    }
}
