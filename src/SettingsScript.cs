/*
 * Settings screen: localizes its labels, shows the sound toggle from the "Sounds" PlayerPrefs key,
 * and keeps the static SoundsStatus, which other scripts read before playing the tap clip, in step
 * with that key. The social and rating buttons open external pages and also record unlock strings
 * that the pack menu reads to drop pack locks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour {



    public GameObject SoundsText;
    public GameObject SettingsText;
    public GameObject RateUsText;
    public GameObject LikeOnFacebookText;

    public GameObject SoundsChecked;
    public GameObject SoundsUnChecked;
    public AudioClip TapClip;
    public GameObject SettingsCanvas;
    public GameObject PauseCanvas;
    public GameObject GameCanvas;
    public AudioSource audioSource;

    /// <summary>
    /// Holds "ON" or "OFF", and stays null until some Start method assigns it from PlayerPrefs.
    /// </summary>
    public static string SoundsStatus;

    void Start()
    {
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



        SmartLocalization.LanguageManager languageManager = SmartLocalization.LanguageManager.Instance;
        SoundsText.GetComponent<Text>().text = languageManager.GetTextValue("Sounds");
        SettingsText.GetComponent<Text>().text = languageManager.GetTextValue("Settings");
        RateUsText.GetComponent<Text>().text = languageManager.GetTextValue("rateUs");
        LikeOnFacebookText.GetComponent<Text>().text = languageManager.GetTextValue("likeOnFacebook");


        // An absent key defaults to "ON"; a stored value other than "ON" or "OFF" leaves both
        // toggle objects as they are in the scene.
        SoundsStatus = PlayerPrefs.GetString("Sounds", "ON");
        Debug.Log(SoundsStatus);
        if (SoundsStatus.Equals("ON"))
        {
            SoundsChecked.SetActive(true);
            SoundsUnChecked.SetActive(false);
        }
        else if (SoundsStatus.Equals("OFF"))
        {
            SoundsUnChecked.SetActive(true);
            SoundsChecked.SetActive(false);
        }
    }

    public void FacebookClicked()
    {
        if (SoundsStatus.Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }
        // Uses the installed Facebook app when the package check finds it, and a browser page
        // otherwise.
        if (CheckFacebookAppInstall.checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://page/000000000000000");

          
        }
        else 
        {
            Application.OpenURL("https://www.facebook.com/example-studio-000000000000000/");
        }

        // Stores "Purchased" under "Pack4", the exact value PopulatePacks requires to hide
        // Pack4Lock; the unlock is recorded whether or not the page opened.
        UnlockSettings.Pack4 = "Purchased";
        PlayerPrefs.SetString("Pack4", "Purchased");
        PlayerPrefs.Save();

    }
    public void RateUsClicked()
    {
        if (SoundsStatus.Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }
        Application.OpenURL("amzn://apps/android?p=" + Application.bundleIdentifier);

        // The in-memory field is Pack3 but the saved key is "Pack5"; GeneralScript.LoadData reads
        // that key back into Pack3, and PopulatePacks hides Pack5Lock when it holds "Purchased".
        UnlockSettings.Pack3 = "Purchased";
        PlayerPrefs.SetString("Pack5", "Purchased");
        PlayerPrefs.Save();
    }
    public void CloseSettingsClicked()
    {
        // Reads PlayerPrefs rather than the static field; SoundsClicked writes both together, so
        // they agree.
        if (PlayerPrefs.GetString("Sounds", "ON").Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }

        SettingsCanvas.SetActive(false);
        PauseCanvas.SetActive(true);
    }
    public void SoundsClicked()
    {
        // Any status other than "ON" counts as off and switches to "ON". The tap plays after the
        // switch, so it is heard only when sound is turned on.
        if (SoundsStatus.Equals("ON"))
        {
            SoundsChecked.SetActive(false);
            SoundsUnChecked.SetActive(true);
            SoundsStatus = "OFF";
            PlayerPrefs.SetString("Sounds", "OFF");
            PlayerPrefs.Save();
        }
        else
        {
            SoundsChecked.SetActive(true);
            SoundsUnChecked.SetActive(false);
            SoundsStatus = "ON";
            PlayerPrefs.SetString("Sounds", "ON");
            PlayerPrefs.Save();
        }

        if (SoundsStatus.Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }
    }

}
