namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the various in-app purchase outcomes.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The process did not proceed successfully.
        /// </summary>
        Failure,

        /// <summary>
        /// The process completed successfully.
        /// </summary>
        Success,

        /// <summary>
        /// The user cancelled the process.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The ProductId in the ad does not match the SKU.
        /// </summary>
        InvalidProduct
    }
}
