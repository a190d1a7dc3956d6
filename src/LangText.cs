/*
 * Holds a localization key and writes its translation to the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangText : MonoBehaviour {
	[SerializeField] string key;

	public void updateString (string key) {
		this.key = key;
	}

	public void SetText () {
		GetComponent<Text> ().text = LocalizationSupport.GetString (key);
	}
}
