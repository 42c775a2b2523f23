namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Provides the capability for a user to process purchase events from ads.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the purchase. Be sure to call RecordResolution so the advertiser knows the user's resolution.
        /// </summary>
        /// <param name="purchase">Contains details about the in-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
