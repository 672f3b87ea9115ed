namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum that maps NATIVE_CONTENT_AD_TYPE and NATIVE_APP_INSTALL_AD_TYPE to
    /// ad_type string passed to AdLoader.Builder.ForAd().
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom native ads.
        /// </summary>
        CustomTemplate
    }
}
