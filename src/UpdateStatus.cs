/*
 * Shows the bought mark for carts 4 and 5, on Start and on request, only while the saved value is
 * exactly "1".
 */
using UnityEngine;

public class UpdateStatus : MonoBehaviour {
	[SerializeField] GameObject cart4_bought, cart5_bought;

	public static UpdateStatus Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	void Start () {
		updateCart4 ();
		updateCart5 ();
	}

	public void updateCart4 () {
		cart4_bought.SetActive (SavingManager.getData (1, "crtv4") == "1");
	}

	public void updateCart5 () {
		cart5_bought.SetActive (SavingManager.getData (1, "crtv5") == "1");
	}
}
