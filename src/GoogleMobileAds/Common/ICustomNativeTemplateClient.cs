namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Represents the client object to handle calls between dotnet and Java.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the template ID associated with this native ad.
        /// </summary>
        /// <returns>The ID.</returns>
        string GetTemplateId();

        /// <summary>
        /// Returns the raw bytes from the given image key.
        /// </summary>
        /// <returns>The image bytes.</returns>
        /// <param name="key">Asset name for the image.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the available asset names.
        /// </summary>
        /// <returns>Asset names in a list.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text value for the given key.
        /// </summary>
        /// <returns>The text value.</returns>
        /// <param name="key">Asset name for the text value.</param>
        string GetText(string key);

        /// <summary>
        /// Notifies native ad SDK that a click has occurred for the asset with the given key.
        /// </summary>
        /// <param name="assetName">Name of the asset that received the click.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression with the native ad SDK.
        /// </summary>
        void RecordImpression();
    }
}
