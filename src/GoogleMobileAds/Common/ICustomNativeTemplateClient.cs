namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System.Collections.Generic;

    /// <summary>
    /// This interface is used by CustomNativeEventArgs to access platform
    /// specific custom native template ad methods.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the string representing the Id of the custom native template.
        /// </summary>
        /// <returns>The template Id.</returns>
        string GetTemplateId();

        /// <summary>
        /// Returns a byte array representing the image value for a given key.
        /// </summary>
        /// <returns>The byte array.</returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns the list of all keys in the custom template ad that maps to an asset.
        /// </summary>
        /// <returns>The all asset keys.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns a string with the value associated with the specified key.
        /// </summary>
        /// <returns>The image.</returns>
        string GetText(string key);

        /// <summary>
        /// Performs the click on an asset.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records impression of a given native ad.
        /// </summary>
        void RecordImpression();
    }
}
