namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the result of processing an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the purchased item's product identifier. This should be used to determine the
        /// purchased item.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
