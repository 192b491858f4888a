namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform banner backend; create the view before loading, showing, hiding or destroying it.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

        // Loads an ad for the given request.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Show the banner.
        void ShowBannerView();

        // Hide the banner.
        void HideBannerView();

        // Destroy the banner.
        void DestroyBannerView();
    }
}
