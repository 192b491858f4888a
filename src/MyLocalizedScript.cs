/*
 * Draws two localized labels on each GUI pass and switches the language manager to Swedish ("sv")
 * or English ("en") with buttons.
 */
using UnityEngine;
using SmartLocalization;
using SmartLocalization.Editor;

public class MyLocalizedScript : MonoBehaviour
{
    /// <summary>
    /// Looked up on every OnGUI call, so a language change shows on the next redraw.
    /// </summary>
    private string helloKey = "Hello";
    private string welcomeKey = "Welcome";

    private void OnGUI()
    {
        GUILayout.Label(LanguageManager.Instance.GetTextValue(helloKey));
        GUILayout.Label(LanguageManager.Instance.GetTextValue(welcomeKey));

        if (GUILayout.Button("Swedish"))
        {
            LanguageManager.Instance.ChangeLanguage("sv");
        }

        if (GUILayout.Button("English"))
        {
            LanguageManager.Instance.ChangeLanguage("en");
        }
    }
}
