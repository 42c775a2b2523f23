namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A custom template native ad.
        /// </summary>
        CustomTemplate
    }
}
