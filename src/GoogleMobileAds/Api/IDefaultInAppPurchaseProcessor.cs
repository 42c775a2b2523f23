namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Provides the capability to process purchase events.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the com.android.vending.billing.InAppBillingService.BUY intent result.
        /// <para />
        /// The verified purchase should include a notification to Google Analytics if available so
        /// the purchase can be tracked in the app reports. In the callback the FinishPurchase
        /// method needs to be called.
        /// </summary>
        /// <param name="result">
        /// Contains information about the purchase and a callback to complete the purchase.
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Checks if the purchase is a valid one by using Android's In-App Billing.
        /// Should be overriden when a public key is provided.
        /// </summary>
        /// <returns>True if the purchased item is valid.</returns>
        /// <param name="sku">Product identifier.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key.
        /// Should be overriden when a public key is provided.
        /// </summary>
        /// <returns>The Android public key or null if not provided.</returns>
        string AndroidPublicKey { get; }    
    }
}
