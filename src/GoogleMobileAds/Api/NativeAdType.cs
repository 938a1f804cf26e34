namespace GoogleMobileAds.Api
{
    // Represents a native ad format and its values tie to the Google Mobile Ads SDK.
    public enum NativeAdType
    {
        // Custom template ad format.
        CustomTemplate
    }
}
