namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Private communication interface with custom in-app purchase ads.
    /// <see cref="https://developers.google.com/mobile-ads-sdk/docs/admob/in-app-purchase"/>
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the purchased item's product identifier.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the in-app purchase.
        /// </summary>
        /// <param name="resolution">Contains if the purchase was successful, failed, or cancelled.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
