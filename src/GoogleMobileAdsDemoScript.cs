/*
 * Manages one banner and one interstitial ad through the Google Mobile Ads API, each created from
 * an ad unit id in UnlockSettings. Request methods build a fresh ad with an empty AdRequest,
 * subscribe the handlers and replace any earlier instance, and the Show methods act on whatever
 * was last requested. Results reach the AdBanner flags: IsBannerVissible is set when the banner
 * loads and interLoaded when an interstitial is shown.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
    public BannerView bannerView;
    /// <summary>
    /// Null until RequestInterstitial runs, and ShowInterstitial needs it set.
    /// </summary>
    private InterstitialAd interstitial;

    /// <summary>
    /// Hides and destroys any existing banner before replacing the reference. The new banner loads
    /// at the bottom.
    /// </summary>
    public void RequestBanner()
    {
        if(bannerView != null)
        {
            HideBanner();
        }
        string adUnitId = UnlockSettings.AndroidBannerId;
        // SmartBanner lets the SDK size the banner to the width of the device.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;
        bannerView.LoadAd(createAdRequest());
    }
    /// <summary>
    /// Requires an earlier RequestBanner, since bannerView is null before that.
    /// </summary>
    public void ShowBanner()
    {
        bannerView.Show();
    }
    /// <summary>
    /// The banner is destroyed after hiding, so ShowBanner cannot bring it back and a new
    /// RequestBanner is needed.
    /// </summary>
    public void HideBanner()
    {
        bannerView.Hide();
        bannerView.Destroy();
    }
    public void RequestInterstitial()
    {
        // The previous interstitial is destroyed before the field is overwritten, so this script
        // keeps at most one alive.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        string adUnitId = UnlockSettings.AndroidInterId;
        interstitial = new InterstitialAd(adUnitId);
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
        interstitial.LoadAd(createAdRequest());
    }
    public AdRequest createAdRequest()
    {
        // An AdRequest with no targeting options.
        return new AdRequest.Builder().Build();
    }
    public void ShowInterstitial()
    {
        // If the ad has not loaded yet, nothing is shown, interLoaded is left unchanged and the
        // call is not retried.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            AdBanner.interLoaded = true;
        }
        else
        {
        }



    }

    #region Banner callback handlers

    /// <summary>
    /// Only the banner load event changes state; the other banner handlers are empty, and the
    /// interstitial handlers only log.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        AdBanner.IsBannerVissible = true;
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleInterstitialFailedToLoad event received with message: "
                     + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
