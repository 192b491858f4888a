/*
 * Sets up the in-app store once, starts purchases of the packs and the ad removal item, and
 * applies unlocks when the market reports a purchase. A purchase starts in a Buy method and
 * completes later in onMarketPurchase. That handler records the unlock in the static
 * UnlockSettings fields for the current session and in PlayerPrefs so it survives restarts.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;


public class StoreInitializeScript : MonoBehaviour {
    public GameObject Pack6, Pack7, Pack8, Pack9, Pack10;
    public GameObject Pack6Locked, Pack7Locked, Pack8Locked, Pack9Locked, Pack10Locked;

	// Use this for initialization
	void Start () {
        if (!SoomlaStore.Initialized)
        {
            // Keeps this object, and the handlers subscribed below, alive across scene loads.
            DontDestroyOnLoad(this.gameObject);
            // Subscribed before Initialize is called so a listener exists when the initialization
            // event fires.
            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
            SoomlaStore.Initialize(new StoreItems());
            StoreEvents.OnMarketPurchase += onMarketPurchase;
        }
	}

    public void onSoomlaStoreInitialized()
    {
        Debug.Log("Soomla Inititalized Successfully");
    }

    public void BuyPack6()
    {
        // Only starts the purchase; the unlock is applied when the market event reaches
        // onMarketPurchase.
        StoreInventory.BuyItem(StoreItems.Pack6.ItemId);
    }

    public void BuyPack7()
    {
        StoreInventory.BuyItem(StoreItems.Pack7.ItemId);
    }

    public void BuyPack8()
    {
        StoreInventory.BuyItem(StoreItems.Pack8.ItemId);
        
    }

    public void BuyPack9()
    {
        StoreInventory.BuyItem(StoreItems.Pack9.ItemId);
    }

    public void BuyPack10()
    {
        StoreInventory.BuyItem(StoreItems.Pack10.ItemId);

    }

    public void BuyRemoveAds()
    {
        StoreInventory.BuyItem(StoreItems.RemoveAds.ItemId);
    }

    /// <summary>
    /// Compares the bought item's id against each store item in turn; an id that matches none of
    /// them is ignored.
    /// </summary>
    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        if(pvi.ItemId == StoreItems.Pack6.ItemId)
        {
            UnlockSettings.Pack6 = "Purchased";
            PlayerPrefs.SetString("Pack6", "Purchased");
            // Writes the unlock to disk immediately instead of waiting for the application to
            // quit.
            PlayerPrefs.Save();
            // Rebuilds the pack list first so it reflects the new unlock, then sends DisableList;
            // GameObject.Find returns only active objects, so the canvas must be active here.
            GameObject.Find("WelcomeCanvas").SendMessage("PopulatePacks");
            GameObject.Find("WelcomeCanvas").SendMessage("DisableList");
        }

        else if (pvi.ItemId == StoreItems.Pack7.ItemId)
        {
            UnlockSettings.Pack7 = "Purchased";
            PlayerPrefs.SetString("Pack7", "Purchased");
            PlayerPrefs.Save();
            GameObject.Find("WelcomeCanvas").SendMessage("PopulatePacks");
            GameObject.Find("WelcomeCanvas").SendMessage("DisableList");
        }

        else if (pvi.ItemId == StoreItems.Pack8.ItemId)
        {
            UnlockSettings.Pack8 = "Purchased";
            PlayerPrefs.SetString("Pack8", "Purchased");
            PlayerPrefs.Save();
            GameObject.Find("WelcomeCanvas").SendMessage("PopulatePacks");
            GameObject.Find("WelcomeCanvas").SendMessage("DisableList");
        }

        else if (pvi.ItemId == StoreItems.Pack9.ItemId)
        {
            UnlockSettings.Pack9 = "Purchased";
            PlayerPrefs.SetString("Pack9", "Purchased");
            PlayerPrefs.Save();
            GameObject.Find("WelcomeCanvas").SendMessage("PopulatePacks");
            GameObject.Find("WelcomeCanvas").SendMessage("DisableList");
        }

        else if (pvi.ItemId == StoreItems.Pack10.ItemId)
        {
            UnlockSettings.Pack10 = "Purchased";
            PlayerPrefs.SetString("Pack10", "Purchased");
            PlayerPrefs.Save();
            GameObject.Find("WelcomeCanvas").SendMessage("PopulatePacks");
            GameObject.Find("WelcomeCanvas").SendMessage("DisableList");

        }
        else if (pvi.ItemId == StoreItems.RemoveAds.ItemId)
        {
            UnlockSettings.NoInter = "Purchashed";
            UnlockSettings.RemoveAds = "Purchased";
            PlayerPrefs.SetString("NoInter","Purchased");
            PlayerPrefs.SetString("RemoveAds", "Purchased");
            PlayerPrefs.Save();
            // Hides the lock overlay of the ad removal item; Find needs that object to be active.
            GameObject.Find("RemoveAdsLocked").SetActive(false);
            UnlockSettings.NoInter = "Purchashed";
           
        }
    }
}
