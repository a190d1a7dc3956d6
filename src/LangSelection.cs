/*
 * Sets the language from the saved "lang" setting and rewrites every LangText, inactive ones too.
 * systemLanguage first saves "ru" on a Russian system and "en" on any other.
 */
using UnityEngine;

public class LangSelection : MonoBehaviour {
	public static LangSelection Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void systemLanguage () {
		SavingManager.setDecData (0, "lang", Application.systemLanguage == SystemLanguage.Russian ? "ru" : "en");
		selectedLanguage ();
	}

	public void selectedLanguage () {
		LocalizationSupport.language = SavingManager.getDecData (0, "lang");
		foreach (LangText text in Resources.FindObjectsOfTypeAll<LangText> ()) {
			text.SetText ();
		}
	}
}
