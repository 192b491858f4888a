using System.Security.AccessControl;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// Store catalogue passed to SoomlaStore.Initialize: six lifetime goods bought through the platform
/// market, with no virtual currencies or categories.
/// </summary>
public class StoreItems : IStoreAssets {

    // Public Members
    public const string RemoveAds_ID      = "." + "Remove_Ads";
    /// <summary>
    /// Each item id is the app's bundle identifier followed by one of these suffixes, e.g. the
    /// bundle id plus ".Pack6". Product ids set up in the app stores must match these ids.
    /// </summary>
    public const string Pack6_ID =            "." + "Pack6";
    public const string Pack7_ID =            "." + "Pack7";
    public const string Pack8_ID =            "." + "Pack8";
    public const string Pack9_ID =            "." + "Pack9";
    public const string Pack10_ID =           "." + "Pack10";


    /// <summary>
    /// LifetimeVG goods stay owned once bought. The 9.99 is the market price passed to Soomla for
    /// each item.
    /// </summary>
    public static VirtualGood
        RemoveAds        = new LifetimeVG(
			"Remove Ads",                                                               // name
			"Remove All Ads",                                                                   // description
			Application.bundleIdentifier + RemoveAds_ID,                                   // item id
			new PurchaseWithMarket(Application.bundleIdentifier + RemoveAds_ID, 9.99)      // the way this virtual good is purchased
        ),
        Pack6 =   new LifetimeVG(
		    "Whole Lotta Word Pack",                                                                  // name
            "Whole Lotta Word Pack",                                 // description
		    Application.bundleIdentifier + Pack6_ID,                                          // item id
		    new PurchaseWithMarket(Application.bundleIdentifier + Pack6_ID, 9.99)             // the way this virtual good is purchased
        ),
        Pack10   =  new LifetimeVG(
            "Pets and Plants Pack",                                                                   // name
            "",                                    // description
            Application.bundleIdentifier + Pack10_ID,                                         // item id
            new PurchaseWithMarket(Application.bundleIdentifier + Pack10_ID, 9.99)            // the way this virtual good is purchased
        ),
        Pack9 = new LifetimeVG(
            "Outta this World Pack",                                                            // name
            "",                                      // description
            Application.bundleIdentifier + Pack9_ID,                                          // item id
            new PurchaseWithMarket(Application.bundleIdentifier + Pack9_ID, 9.99)             // the way this virtual good is purchased
        ),
        Pack8   = new LifetimeVG(
            "Movie Mashup Pack",                                                        // name
            "Movie Mashup Pack",                               // description
            Application.bundleIdentifier + Pack8_ID,                                          // item id
            new PurchaseWithMarket(Application.bundleIdentifier + Pack8_ID, 9.99)             // the way this virtual good is purchased
        ),
        Pack7    = new LifetimeVG(
            "Stars & Stripes Pack",                                                           // name 
            "Stars & Stripes Pack",                                // description
            Application.bundleIdentifier + Pack7_ID,                                          // item id
            new PurchaseWithMarket(Application.bundleIdentifier + Pack7_ID, 9.99)             // the way this virtual good is purchased
        );

    // IStoreAsset implementation

    public int GetVersion() {
        return 0;
    }

    public VirtualCategory[] GetCategories() {
        return new VirtualCategory [0];
    }

    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[0];
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack [0];
    }

    /// <summary>
    /// onMarketPurchase matches purchases against these same static goods, so every good offered
    /// must appear in this list.
    /// </summary>
    public VirtualGood[] GetGoods() {
        return new [] { Pack6, Pack7, Pack8, Pack9, Pack10, RemoveAds };
    }
}
