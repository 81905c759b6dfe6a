using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines the client to interact with a custom native ad template.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Returns the image asset for the key as raw bytes, to be decoded before use.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
