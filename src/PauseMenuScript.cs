/*
 * Pause menu handlers for the game scene: Start applies the language saved in UnlockSettings.lang
 * and writes localized button labels. Each button handler plays the tap clip when
 * SettingsScript.SoundsStatus is "ON", then switches canvases or scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuScript : MonoBehaviour {
    public GameObject GameCanvas;
    public GameObject PauseMenuCanvas;
    public GameObject SettingsCanvas;
    public GameObject WinCanvas;
  
    public GameObject TimerText;

    public AudioClip TapClip;
    public AudioSource audioSource;

    public GameObject ResumeText;
    public GameObject RestartText;
    public GameObject SettingsText;
    public GameObject LobbyText;
    public GameObject GamePausedText;

    void Start()
    {

        // Each check is independent, so if lang contained more than one name the last match would
        // win, and a lang with none of the four leaves the current language.
        if (UnlockSettings.lang.Contains("English"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
        }
        if (UnlockSettings.lang.Contains("Spanish"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("es");
        }if (UnlockSettings.lang.Contains("French"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("fr");
        }if (UnlockSettings.lang.Contains("German"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("de");
        }
        GamePausedText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("gamePaused");
        ResumeText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("Resume");
        RestartText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("Restart");
        SettingsText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("Settings");
        LobbyText.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("Lobby");

    }

    public void LobbyClicked()
    {
        // SoundsStatus must already be set by GeneralScript or SettingsScript, because Equals on a
        // null string throws.
        if (SettingsScript.SoundsStatus.Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }
        // Restores normal time before leaving, since Time.timeScale persists across scene loads
        // and a paused value would freeze the lobby.
        Time.timeScale = 1;

        Application.LoadLevel(0);
    }

    public void RestartClicked()
    {
        if (SettingsScript.SoundsStatus.Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }
        WinCanvas.SetActive(false);
        // Word progress lives in a static field that survives the reload of scene 1, so it is
        // cleared first.
        PackSelection.wordcount = 0;
        Application.LoadLevel(1);
    }
    public void ResumeGame()
    {
        if (SettingsScript.SoundsStatus.Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }
        WinCanvas.SetActive(false);
        GameCanvas.SetActive(true);
        PauseMenuCanvas.SetActive(false);

        Time.timeScale = 1;

    }
    public void SettingsClicked()
    {
        if (SettingsScript.SoundsStatus.Equals("ON"))
        {
            audioSource.clip = TapClip;
            audioSource.Play();
        }
        WinCanvas.SetActive(false);
        // Time.timeScale is left untouched, so the game stays paused while the settings canvas is
        // open.
        SettingsCanvas.SetActive(true);
        PauseMenuCanvas.SetActive(false);
    }

}
