/*
 * Opens a popup with a message. showInfo looks the key up in the current language, or falls back
 * to the key itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPopup : MonoBehaviour {
	[SerializeField] GameObject popup;
	[SerializeField] Text info;

	public static InfoPopup Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void showInfo (string key) {
		showRestoreInfo (LocalizationSupport.GetString (key));
	}

	public void showRestoreInfo (string text) {
		popup.SetActive (true);
		info.text = text;
	}
}
