using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
  /// <summary>
  /// LocalizedText is used together with Text components. It localizes the text on the 
  /// Text component with the provided key.
  /// </summary>
  [RequireComponent(typeof(Text))]
  public class LocalizedText : MonoBehaviour
  {
    /// <summary>
    /// The Text component
    /// </summary>
    private Text textObject;

    /// <summary>
    /// The key to localize with in the LanguageManger
    /// </summary>
    public string localizedKey = "INSERT_KEY_HERE";

    /// <summary>
    /// Called by Unity3D before Update, but after all Awake calls.
    /// </summary>
    private void Start()
    {
      // Cache components
      textObject = GetComponent<Text> ();

      // Subscribe to changelanguage event
      LanguageManager languageManager = LanguageManager.Instance;
      // Delegates compare equal by target and method, so OnDestroy can remove this handler with a
      // fresh delegate instance.
      languageManager.OnChangeLanguage += new ChangeLanguageEventHandler(OnChangeLanguage);

      // Update localized text
      OnChangeLanguage(languageManager);
    }

    /// <summary>
    /// Called by Unity3D when object is about to be destroyed
    /// </summary>
    void OnDestroy()
    {
      // Remove all delegate bindings when object is removed.
      if (LanguageManager.HasInstance)
      {
        // HasInstance is checked first so teardown does not fetch a manager when none exists;
        // unsubscribing stops calls into a destroyed component.
        LanguageManager.Instance.OnChangeLanguage -= new ChangeLanguageEventHandler(OnChangeLanguage);
      }
    }

    /// <summary>
    /// Called whenever language is changed
    /// </summary>
    /// <param name="languageManager">Instance of LanguageManager</param>
    void OnChangeLanguage(LanguageManager languageManager)
    {
      // Reads through Instance rather than the argument; runs once in Start so the text is set
      // before any language change.
      textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
    }
  }
}
