/*
 * Marks the chosen option in each settings group by showing the one whose object name equals the
 * value and hiding the rest. Start does this for the saved quality, shadows and control values.
 */
using UnityEngine;

public class SettingsSelection : MonoBehaviour {
	// Each option is named after its value; the chosen one shows.
	[SerializeField] GameObject[] lighting, visibility, control;

	public static SettingsSelection Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	void Start () {
		updateLighting (SavingManager.getDecData (0, "quality"));
		updateVisibility (SavingManager.getDecData (0, "shadows"));
		updateControl (SavingManager.getDecData (0, "control"));
	}

	public void updateLighting (string x) {
		mark (lighting, x);
	}

	public void updateVisibility (string x) {
		mark (visibility, x);
	}

	public void updateControl (string x) {
		mark (control, x);
	}

	/// <summary>
	/// A value that matches no option name hides every option in the group.
	/// </summary>
	void mark (GameObject[] options, string x) {
		foreach (GameObject option in options) {
			option.SetActive (option.name == x);
		}
	}
}
