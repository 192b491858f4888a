/*
 * Runs the main menu: tapping a pack either opens a store rating or social page to unlock a group
 * of locked packs, or records the pack name and loads scene index 1. The click handlers and the
 * Escape key switch among the welcome, settings and exit canvases. Pack unlocks are written both
 * to static fields on UnlockSettings and to PlayerPrefs, so they last after a restart. Start picks
 * the UI language from the system language before filling in the localized quit and confirm texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButtonScript : MonoBehaviour {

	public GameObject SettingsCanvas;
	public GameObject WelcomeCanvas;
	public AudioSource audioSource;
	public GameObject ExitCanvas;
	public AudioClip TapClip;

	public GameObject Pack3Lock;//rate
	public GameObject Pack4Lock;//rate
	public GameObject Pack5Lock;//rate
	public GameObject Pack6Lock;//rate
	public GameObject Pack7Lock;//like
	public GameObject Pack8Lock;//like
	public GameObject Pack9Lock;//like
	public GameObject Pack10Lock;//like

	public GameObject QuitMessage;
	public GameObject ConfirmMessage;

	/// <summary>
	/// Unlocks all four like-gated packs together by hiding their lock overlays and marking each as
	/// "Purchased" in memory and in PlayerPrefs. The single Save at the end writes all four keys to
	/// disk.
	/// </summary>
	private void UnlockLike() {

		Pack7Lock.SetActive (false);
		UnlockSettings.Pack7 = "Purchased";
		PlayerPrefs.SetString ("Pack7", "Purchased");

		Pack8Lock.SetActive (false);
		UnlockSettings.Pack8 = "Purchased";
		PlayerPrefs.SetString ("Pack8", "Purchased");

		Pack9Lock.SetActive (false);
		UnlockSettings.Pack9 = "Purchased";
		PlayerPrefs.SetString ("Pack9", "Purchased");

		Pack10Lock.SetActive (false);
		UnlockSettings.Pack10 = "Purchased";
		PlayerPrefs.SetString ("Pack10", "Purchased");

		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Works like UnlockLike, but for the four rate-gated packs, Pack3 to Pack6.
	/// </summary>
	private void UnlockRate() {

		Pack3Lock.SetActive (false);
		UnlockSettings.Pack3 = "Purchased";
		PlayerPrefs.SetString ("Pack3", "Purchased");

		Pack4Lock.SetActive (false);
		UnlockSettings.Pack4 = "Purchased";
		PlayerPrefs.SetString ("Pack4", "Purchased");

		Pack5Lock.SetActive (false);
		UnlockSettings.Pack5 = "Purchased";
		PlayerPrefs.SetString ("Pack5", "Purchased");

		Pack6Lock.SetActive (false);
		UnlockSettings.Pack6 = "Purchased";
		PlayerPrefs.SetString ("Pack6", "Purchased");

		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Opens the page in the installed app when its package is present, and in a browser otherwise.
	/// </summary>
	private void LikeUs() {
		if (CheckFacebookAppInstall.checkPackageAppIsPresent("com.facebook.katana")) {
			Application.OpenURL ("fb://page/000000000000000");		
		} else {
			Application.OpenURL ("https://www.facebook.com/Sample-Studio-000000000000000/");
		}
	}

	private void RateUs() {
		Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
	}

	public void packClicked (GameObject button) {

		// Here the tap sound depends on whether the audio source's object is active, unlike the
		// other handlers, which read the sound setting.
		if (audioSource.gameObject.activeInHierarchy) {
			audioSource.clip = TapClip;
			audioSource.Play ();
		}

		// A pack counts as locked while its fourth child (index 3) is active. Clicking any locked
		// pack from 3 to 6 unlocks all four at once, and the unlocks happen right after the page
		// opens, without any check.
		if (button.name.Equals("Pack3") && button.transform.GetChild(3).gameObject.activeInHierarchy) {

			//rate us...
			RateUs();
			UnlockRate ();

		} else if (button.name.Equals("Pack4") && button.transform.GetChild(3).gameObject.activeInHierarchy) {
		
			//rate us...
			RateUs();
			UnlockRate ();

		} else if (button.name.Equals("Pack5") && button.transform.GetChild(3).gameObject.activeInHierarchy) {
		
			//rate us...
			RateUs();
			UnlockRate ();

		} else if (button.name.Equals("Pack6") && button.transform.GetChild(3).gameObject.activeInHierarchy) {
		
			//rate us...
			RateUs();
			UnlockRate ();

		} else if (button.name.Equals("Pack7") && button.transform.GetChild(3).gameObject.activeInHierarchy) {
		
			//open Facebook page
			LikeUs();
			UnlockLike ();

		} else if (button.name.Equals("Pack8") && button.transform.GetChild(3).gameObject.activeInHierarchy) {
		
			//open Facebook page
			LikeUs();
			UnlockLike ();

		} else if (button.name.Equals("Pack9") && button.transform.GetChild(3).gameObject.activeInHierarchy) {
		
			//open Facebook page
			LikeUs();
			UnlockLike ();

		} else if (button.name.Equals("Pack10") && button.transform.GetChild(3).gameObject.activeInHierarchy) {
		
			//open Facebook page
			LikeUs();
			UnlockLike ();

		} else {

			// The pack name must be stored before the scene load, because the next scene reads it
			// from the static field.
			PackSelection.packName = button.name;
			Application.LoadLevel(1);

		}

	}

	public void QuickPlayClicked () {
		// With integer arguments Random.Range excludes the upper bound, so this picks a name from
		// Pack1 to Pack4.
		PackSelection.packName = "Pack" + Random.Range (1, 5);
		Application.LoadLevel(1);
	}

	public void ExitCanceled() {

		if (SettingsScript.SoundsStatus.Equals ("ON")) {
			audioSource.clip = TapClip;
			audioSource.Play ();
		}

		ExitCanvas.SetActive (false);
		WelcomeCanvas.SetActive (true);

	}

	public void ExitConfirmed() {

		if (SettingsScript.SoundsStatus.Equals ("ON")) {
			audioSource.clip = TapClip;
			audioSource.Play ();
		}
		
		Application.Quit ();

	}

	public void SettingsClicked() {

		if (SettingsScript.SoundsStatus.Equals ("ON")) {
			audioSource.clip = TapClip;
			audioSource.Play ();
		}

		SettingsCanvas.SetActive (true);
		WelcomeCanvas.SetActive (false);

	}

	public void CloseSettingsClicked() {
		
		// Reads the stored setting, with "ON" as the default, because the setting may have just
		// changed on this screen.
		if (PlayerPrefs.GetString ("Sounds", "ON").Equals ("ON")) {
			audioSource.clip = TapClip;
			audioSource.Play ();
		}

		WelcomeCanvas.SetActive (true);
		SettingsCanvas.SetActive (false);

	}

	// Use this for initialization
	void Start () {

		// Each check is a separate if, so the last matching name decides the language. Unmatched
		// languages leave the manager's current language as it was.
		UnlockSettings.lang = Application.systemLanguage.ToString ();

		if (UnlockSettings.lang.Contains ("English")) {
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
		}
		if (UnlockSettings.lang.Contains ("Spanish")) {
			SmartLocalization.LanguageManager.Instance.ChangeLanguage ("es");
		}
		if (UnlockSettings.lang.Contains ("French")) {
			SmartLocalization.LanguageManager.Instance.ChangeLanguage ("fr");
		}
		if (UnlockSettings.lang.Contains ("German")) {
			SmartLocalization.LanguageManager.Instance.ChangeLanguage ("de");
		}

		// Must run after the language change, because GetTextValue returns text in the current
		// language.
		ConfirmMessage.GetComponent<Text> ().text = SmartLocalization.LanguageManager.Instance.GetTextValue ("confirmMessage");
		QuitMessage.GetComponent<Text> ().text = SmartLocalization.LanguageManager.Instance.GetTextValue ("quitMessage");

	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (SettingsCanvas.activeInHierarchy) {
				WelcomeCanvas.SetActive(true);
				SettingsCanvas.SetActive(false);
			} else if (WelcomeCanvas.activeInHierarchy) {
				// The welcome canvas stays active, so pressing Escape again just sets the exit
				// canvas active again.
				ExitCanvas.SetActive(true);
			}
		}

	}

}
