namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform interstitial backend; create and load the ad, then show it only once IsLoaded
    /// returns true.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad for the given request.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Returns true if the ad is loaded.
        bool IsLoaded();

        // Displays the ad.
        void ShowInterstitial();

        // Destroys the ad.
        void DestroyInterstitial();
    }
}
