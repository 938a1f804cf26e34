using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Platform specific custom native template client.
    public interface ICustomNativeTemplateClient
    {
        // Returns the identifier of the corresponding native template format.
        String GetTemplateId();

        // Gets the image asset corresponding to the provided key as a byte array.
        byte[] GetImageByteArray(String key);

        // Gets available asset names of all of the assets in the ad.
        List<String> GetAvailableAssetNames();

        // Gets the string asset corresponding to the provided key.
        String GetText(String key);

        // Informs the Google Mobile Ads SDK that the corresponding asset has been clicked.
        void PerformClick(String assetName);

        // Informs the Google Mobile Ads SDK that an impression has been recorded.
        void RecordImpression();
    }
}
