/*
 * Fills the popup with the cost, digits grouped by three, and the level. The buy button is enabled
 * only while saved gold is at least the cost: 12500 gold against "12500" allows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePopup : MonoBehaviour {
	[SerializeField] Text cost_text, level_text;
	[SerializeField] Button buy;

	public static UpgradePopup Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void refreshPopup (string cost, string level) {
		cost_text.text = ValueSeparator.getSeparatedValue (cost);
		level_text.text = level;
		buy.interactable = intParse.ParseFast (SavingManager.getData (1, "gold")) >= intParse.ParseFast (cost);
	}
}
