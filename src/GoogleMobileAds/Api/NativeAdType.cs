namespace GoogleMobileAds.Api
{
    // Specifies the types of native ads.
    public enum NativeAdType
    {
        // Native ad with a custom template format.
        CustomTemplate,
    }
}
