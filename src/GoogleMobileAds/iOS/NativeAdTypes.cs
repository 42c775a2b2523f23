namespace GoogleMobileAds.iOS   
{
    /// <summary>
    /// Defines the native ad types to refresh when the request is loaded.
    /// </summary>
    public struct NativeAdTypes
    {
        /// A custom template ad.
        public bool CustomTemplateAd;

        /// An App Install ad.
        public bool AppInstallAd;

        /// A content-style ad.
        public bool ContentAd;
    }
}
