/*
 * Lists gender values with fixed integer codes 0, 1 and 2.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
