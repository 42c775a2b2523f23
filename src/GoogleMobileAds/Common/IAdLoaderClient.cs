namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Represents the abstract class that loads the ad.
    /// </summary>
    internal interface IAdLoaderClient
    {

        /// <summary>
        /// Occurs when an ad request failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when a CustomNativeTemplateAd is received.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads the ad request.
        /// </summary>
        /// <param name="request">An ad request.</param>
        void LoadAd(AdRequest request);
    }
}
