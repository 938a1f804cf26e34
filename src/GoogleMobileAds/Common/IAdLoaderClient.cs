/*
 * Defines what a platform ad loader provides: LoadAd takes a request, and the outcome comes back
 * through the failure event or the custom-template loaded event.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        // Raised when an ad fails to load into an AdLoader.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a custom native template ad is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Makes a request to Google Play to load an ad.
        void LoadAd(AdRequest request);
    }
}
