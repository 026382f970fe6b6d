/*
 * Picks the UI language at Awake from the device's system language: Slovak and Czech select 1, and
 * every other language selects 0. It overwrites the saved Language on each launch and needs
 * GamePreferences.Instance to be set before this Awake runs.
 */
using UnityEngine;

public class LanguageController : MonoBehaviour {

    // Properties
    public static LanguageController Instance { get; set; }

    // Methods
    private void Awake() {
        Instance = this;
        SelectLanguage();
    }

    private void SelectLanguage() {
        switch (Application.systemLanguage.ToString()) {
            case "Slovak":
                GamePreferences.Instance.Language = 1;
                break;
            case "Czech":
                GamePreferences.Instance.Language = 1;
                break;
            case "English":
                GamePreferences.Instance.Language = 0;
                break;
            default:
                GamePreferences.Instance.Language = 0;
                break;
        }
    }
}
