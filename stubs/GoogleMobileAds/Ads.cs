// Stand-in for the Google Mobile Ads plug-in, an ad service that is not rebuilt: only the members
// the game calls. There is no ad network: the one client loads a blank ad at once when asked and
// prints what it creates, shows, hides and destroys.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static AdSize SmartBanner = new AdSize("SmartBanner");

        string name;

        AdSize(string name) { this.name = name; }

        public override string ToString() { return name; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView
    {
        IGoogleMobileAdsBannerClient client;

        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            BlankAdClient blank = new BlankAdClient("banner");
            // Here AdLoaded is raised inside LoadAd before it returns, while the real plug-in
            // raises it later, when an ad arrives; AdFailedToLoad and the other events are never
            // raised in this stub.
            blank.Loaded += (sender, args) => { if (AdLoaded != null) AdLoaded(this, args); };
            client = blank;
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public void Show() { client.ShowBannerView(); }

        public void Hide() { client.HideBannerView(); }

        public void Destroy() { client.DestroyBannerView(); }
    }

    public class InterstitialAd
    {
        IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            BlankAdClient blank = new BlankAdClient("interstitial");
            // As for the banner, the load completes within LoadAd.
            blank.Loaded += (sender, args) => { if (AdLoaded != null) AdLoaded(this, args); };
            client = blank;
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public bool IsLoaded() { return client.IsLoaded(); }

        public void Show() { client.ShowInterstitial(); }

        public void Destroy() { client.DestroyInterstitial(); }
    }
}

namespace GoogleMobileAds.Common
{
    /// <summary>The one client for banners and interstitials: a blank ad, loaded at once.</summary>
    internal class BlankAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        string kind, adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> Loaded;

        public BlankAdClient(string kind) { this.kind = kind; }

        void Print(string what) { Console.WriteLine("ad: " + kind + " " + adUnitId + " " + what); }

        public void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position)
        {
            this.adUnitId = adUnitId;
            Print("created, " + adSize + " at " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Print("created");
        }

        public void LoadAd(Api.AdRequest request)
        {
            loaded = true;
            Print("loaded");
            if (Loaded != null) Loaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void ShowBannerView() { Print("shown"); }

        public void HideBannerView() { Print("hidden"); }

        public void DestroyBannerView() { Print("destroyed"); }

        /// <summary>An interstitial shows once; a new one is loaded for the next time.</summary>
        public void ShowInterstitial()
        {
            loaded = false;
            Print("shown");
        }

        public void DestroyInterstitial() { Print("destroyed"); }
    }
}
