/*
 * Loads one interstitial at Start and shows it through showinterstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;



public class publicidadadmob : MonoBehaviour
{
    public Text debug;
    private InterstitialAd interstitial;


    void Start()
    {
        RequestInterstitial();
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
    }

    /// <summary>
    /// Builds a new InterstitialAd with a default request; it runs once, from Start.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-3940256099942544/1033173712";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);


        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }

    /// <summary>
    /// Show is called whether or not the ad has loaded; the check only writes to debug, and no new
    /// ad is requested afterwards.
    /// </summary>
    public void showinterstitial()
    {
        if (this.interstitial.IsLoaded())
        {
            debug.text = "yacargue";
        }


        interstitial.Show();
    }


}
