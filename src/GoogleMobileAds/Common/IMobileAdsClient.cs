namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal interface that MobileAds implements.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Call once at initialization to initialize the Google Mobile Ads SDK.
        /// </summary>
        /// <param name="appId">App ID</param>
        void Initialize(string appId);
    }
}
