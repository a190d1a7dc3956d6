/*
 * Shows the new-level popup with the next level, for example 4 when level 3 is saved, and resets
 * the "lvl_new" flag to "0".
 */
using UnityEngine;
using UnityEngine.UI;

public class NewLevel : MonoBehaviour {
	[SerializeField] GameObject popup;
	[SerializeField] Text level_text;

	public static NewLevel Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void showNewLevel () {
		popup.SetActive (true);
		level_text.text = (MapsManager.Instance.level_update + 1).ToString ();
		SavingManager.setData (6, "lvl_new", "0");
	}
}
