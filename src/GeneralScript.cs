/*
 * Drives the pack menu: it switches between the list and unlocks panels, fills every label from
 * the localization manager, and hides lock overlays for packs whose PlayerPrefs key is set. Start
 * picks the localization language, reads the saved sound setting into SettingsScript.SoundsStatus
 * and calls PopulateAllPacks. PopulatePacks is a stricter pass that loads unlock strings into
 * UnlockSettings through LoadData and swaps packs 6 to 10 between their normal and locked objects.
 * Update ties the list panel to the unlocks panel every frame, so List is visible exactly when
 * Unlocks is not.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security;

public class GeneralScript : MonoBehaviour {
    /// <summary>
    /// Language flags tested in Start in the order English, German, Spanish, French; the first true
    /// one is written to UnlockSettings.lang, but Start then overwrites that value with the system
    /// language name.
    /// </summary>
    public bool Spanish;
    public bool English;
    public bool French;
    public bool German;

    /// <summary>
    /// Label objects that must each carry a UI Text component; both populate methods write
    /// localized strings into them, e.g. the "wordsPack" value followed by " 7" for Pack7Text and
    /// Pack7LockedText.
    /// </summary>
    public GameObject RemoveAdsText;
    public GameObject Pack1Text;
    public GameObject Pack2Text;
    public GameObject Pack3Text;
    public GameObject Pack4Text;
    public GameObject Pack5Text;
    public GameObject Pack6Text;
    public GameObject Pack7Text;
    public GameObject Pack8Text;
    public GameObject Pack9Text;
    public GameObject Pack10Text;
    public GameObject MyPacksText;
    public GameObject StoreText;
    public GameObject Pack6LockedText;
    public GameObject Pack7LockedText;
    public GameObject Pack8LockedText;
    public GameObject Pack9LockedText;
    public GameObject Pack10LockedText;
    public GameObject QuickPlay;

    /// <summary>
    /// Paired objects for packs 6 to 10: PopulatePacks activates PackN and deactivates PackNLocked
    /// when the matching UnlockSettings string is non-empty, and does the reverse when it is empty.
    /// </summary>
    public GameObject Pack6;
    public GameObject Pack7;
    public GameObject Pack8;
    public GameObject Pack9;
    public GameObject Pack10;
    public GameObject Pack6Locked;
    public GameObject Pack7Locked;
    public GameObject Pack8Locked;
    public GameObject Pack9Locked;
    public GameObject Pack10Locked;

    /// <summary>
    /// Lock overlays for packs 3 to 10; each is deactivated once its PlayerPrefs key holds a value,
    /// and no method in this class reactivates any of them.
    /// </summary>
    public GameObject Pack3Lock;
    public GameObject Pack4Lock;
    public GameObject Pack5Lock;
    public GameObject Pack6Lock;
    public GameObject Pack7Lock;
    public GameObject Pack8Lock;
    public GameObject Pack9Lock;
    public GameObject Pack10Lock;

    /// <summary>
    /// List and Unlocks are the two panels, and Update keeps List active exactly when Unlocks is
    /// inactive.
    /// </summary>
    public GameObject List;
    public GameObject Unlocks;
    public  GameObject Store;

    /// <summary>
    /// Filled by GameObject.FindGameObjectsWithTag("Pack"), which returns only tagged objects that
    /// are active at the time of the call.
    /// </summary>
    private GameObject[] PackList;

    public GameObject Ads;


    /// <summary>
    /// Update would also set List active on the next frame once Unlocks is inactive.
    /// </summary>
    public void ListClicked()
    {
        List.SetActive(true);
            Unlocks.SetActive(false);
    }

    /// <summary>
    /// Shows Unlocks together with its first child; GetChild(0) throws if Unlocks has no children.
    /// </summary>
    public void UnlocksClicked()
    {
        List.SetActive(false);
        Unlocks.SetActive(true);
        Unlocks.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Same panel switch as UnlocksClicked, but it leaves the first child of Unlocks as it was.
    /// </summary>
    public void DisableList()
    {
        List.SetActive(false);
        Unlocks.SetActive(true);
    }

    /// <summary>
    /// Copies saved unlock strings into UnlockSettings, each empty when its key is absent. Pack3 is
    /// read from the "Pack5" key, the key SettingsScript.RateUsClicked writes when it sets Pack3.
    /// </summary>
    void LoadData()
    {
        UnlockSettings.Pack3 = (PlayerPrefs.GetString("Pack5", String.Empty));
        UnlockSettings.Pack4 = (PlayerPrefs.GetString("Pack4", String.Empty));
        UnlockSettings.Pack6 = (PlayerPrefs.GetString("Pack6", String.Empty));
        UnlockSettings.Pack7 = (PlayerPrefs.GetString("Pack7", String.Empty));
        UnlockSettings.Pack10 = (PlayerPrefs.GetString("Pack10", String.Empty));
        UnlockSettings.Pack8 = (PlayerPrefs.GetString("Pack8", String.Empty));
        UnlockSettings.Pack9 = (PlayerPrefs.GetString("Pack9", String.Empty));

    }

    /// <summary>
    /// Fills every label, then drops a lock overlay on any non-empty stored string: "Purchased" or
    /// any other text under "Pack7" hides Pack7Lock, whereas PopulatePacks demands exactly
    /// "Purchased" for packs 4 and 5.
    /// </summary>
    public void PopulateAllPacks()
    {
        QuickPlay.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("quickPlay");
        RemoveAdsText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("removeAds");
        MyPacksText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("myPacks");
        StoreText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("Store");
        Pack1Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 1";
        Pack1Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 1";
        Pack2Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 2";
        Pack3Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 3";
        Pack4Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 4";
        Pack5Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 5";
        Pack6Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 6";
        Pack7Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 7";
        Pack8Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 8";
        Pack9Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 9";
        Pack10Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 10";
        Pack6LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 6";
        Pack7LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 7";
        Pack8LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 8";
        Pack9LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 9";
        Pack10LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 10";

        // Tagged packs that are inactive at this point are not found, so only objects that are
        // already active get activated here.
        PackList = GameObject.FindGameObjectsWithTag("Pack");
        foreach(GameObject ab in PackList)
        {
            ab.SetActive(true);
        }
        // Each block reads one PlayerPrefs key and hides the matching lock overlay when the stored
        // string is not empty; an absent key returns the empty default and leaves the lock
        // visible.
        string Check = string.Empty;
            Check = (PlayerPrefs.GetString("Pack3", String.Empty));
            if (!Check.Equals(string.Empty))
            {
                Pack3Lock.SetActive(false);
            }
            Check = PlayerPrefs.GetString("Pack4", string.Empty);
            if (!Check.Equals(string.Empty))
            {
                Pack4Lock.SetActive(false);
            }
            Check = PlayerPrefs.GetString("Pack5", string.Empty);
            if (!Check.Equals(string.Empty))
            {
                Pack5Lock.SetActive(false);
            }

            Check = PlayerPrefs.GetString("Pack6", string.Empty);
            if (!Check.Equals(string.Empty))
            {
                Pack6Lock.SetActive(false);
            }
            Check = PlayerPrefs.GetString("Pack7", string.Empty);
            if (!Check.Equals(string.Empty))
            {
                Pack7Lock.SetActive(false);
            }
            Check = PlayerPrefs.GetString("Pack8", string.Empty);
            if (!Check.Equals(string.Empty))
            {
                Pack8Lock.SetActive(false);
            }

            Check = PlayerPrefs.GetString("Pack9", string.Empty);
            if (!Check.Equals(string.Empty))
            {
                Pack9Lock.SetActive(false);
            }
            Check = PlayerPrefs.GetString("Pack10", string.Empty);
            if (!Check.Equals(string.Empty))
            {
                Pack10Lock.SetActive(false);
            }


            // Start deactivates List again right after this returns, and Update then reactivates
            // it while Unlocks is inactive.
            List.SetActive(true);
    }
    /// <summary>
    /// Packs 4 and 5 unlock only on the exact value "Purchased", and packs 6 to 10 are decided from
    /// UnlockSettings strings, which is why LoadData has to run before those checks.
    /// </summary>
    public void PopulatePacks()
    {

        QuickPlay.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("quickPlay");
        RemoveAdsText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("removeAds");
        MyPacksText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("myPacks");
        StoreText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("Store");
        Pack1Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 1";
        Pack1Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 1";
        Pack2Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 2";
        Pack3Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 3";
        Pack4Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 4";
        Pack5Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 5";
        Pack6Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 6";
        Pack7Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 7";
        Pack8Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 8";
        Pack9Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 9";
        Pack10Text.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 10";
        Pack6LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 6";
        Pack7LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 7";
        Pack8LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 8";
        Pack9LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 9";
        Pack10LockedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsPack") + " 10";

        LoadData();
        string Check = string.Empty;
        List.SetActive(true);
        for (int i = 1; i < 10; i++) {
            PackList = GameObject.FindGameObjectsWithTag("Pack");
        }

        // The comparison is case-sensitive, so a stored "purchased" or any other text leaves the
        // lock visible.
        Check = PlayerPrefs.GetString("Pack4", string.Empty);
        if (Check.Equals("Purchased"))
        {
            Pack4Lock.SetActive(false);
        }
        Check = PlayerPrefs.GetString("Pack5", string.Empty);
        if (Check.Equals("Purchased"))
        {
            Pack5Lock.SetActive(false);
        }

        // When a pack is unlocked, the parent of PackNLocked is deactivated too, which hides
        // everything under it; the locked branch does not touch that parent.
        if (UnlockSettings.Pack6 != string.Empty)
        {
            Pack6Locked.transform.parent.gameObject.SetActive(false);
            Pack6.SetActive(true);
            Pack6Locked.SetActive(false);
        }
        else
        {
            Pack6.SetActive(false);
            Pack6Locked.SetActive(true);
        }

        if (UnlockSettings.Pack7 != string.Empty)
        {
            Pack7Locked.transform.parent.gameObject.SetActive(false);
            Pack7.SetActive(true);
            Pack7Locked.SetActive(false);
        }
        else
        {
            Pack7.SetActive(false);
            Pack7Locked.SetActive(true);
        }
        if (UnlockSettings.Pack8 != string.Empty)
        {
            Pack8Locked.transform.parent.gameObject.SetActive(false);
            Pack8.SetActive(true);
            Pack8Locked.SetActive(false);
        }
        else
        {
            Pack8.SetActive(false);
            Pack8Locked.SetActive(true);
        }
        if (UnlockSettings.Pack9 != string.Empty)
        {
            Pack9Locked.transform.parent.gameObject.SetActive(false);
            Pack9.SetActive(true);
            Pack9Locked.SetActive(false);
        }
        else
        {
            Pack9.SetActive(false);
            Pack9Locked.SetActive(true);
        }
        if (UnlockSettings.Pack10 != string.Empty)
        {
            Pack10Locked.transform.parent.gameObject.SetActive(false);
            Pack10.SetActive(true);
            Pack10Locked.SetActive(false);
        }
        else
        {
            Pack10.SetActive(false);
            Pack10Locked.SetActive(true);
        }


    }

    /// <summary>
    /// The language is chosen before PopulateAllPacks so that the labels use it, and SoundsStatus
    /// is set here so PauseMenuScript can read it before SettingsScript.Start runs.
    /// </summary>
    void Start() {
        List.SetActive(true);
        Unlocks.SetActive(false);

        if (English)
        {
           UnlockSettings.lang = "English";
        }else if (German)
        {
          UnlockSettings.lang = "German";
        }
        else if (Spanish)
        {
           UnlockSettings.lang = "Spanish";
        }
        else if (French)
        {
           UnlockSettings.lang = "French";
        }


        // lang becomes the system language name, e.g. SystemLanguage.Spanish gives "Spanish",
        // which maps to "es" below; a language outside the four leaves the current language.
        // PauseMenuScript and SettingsScript repeat these checks in their Start.
        UnlockSettings.lang = Application.systemLanguage.ToString();
        if (UnlockSettings.lang.Contains("English"))
            {
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
            }
        if (UnlockSettings.lang.Contains("Spanish"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("es");
        }
        if (UnlockSettings.lang.Contains("French"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("fr");
        }
        if (UnlockSettings.lang.Contains("German"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("de");
        }

        // An absent key defaults to "ON", so sound is on until the player turns it off.
        SettingsScript.SoundsStatus = PlayerPrefs.GetString("Sounds", "ON");
        PopulateAllPacks();
        // Overrides the List activation done at the end of PopulateAllPacks; Update turns List
        // back on while Unlocks stays inactive.
        List.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
        // Runs every frame, so any direct SetActive on List elsewhere is replaced on the next
        // frame, and only the state of Unlocks decides whether List shows.
        List.SetActive(!Unlocks.activeSelf);
    }
}
