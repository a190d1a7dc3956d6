/*
 * Signs the player in through Social and saves the outcome as "gp_log". gp_LoginCloud also opens
 * MenuGame's cloud save when sign-in succeeds.
 */
using UnityEngine;

public class GameService : MonoBehaviour {
	public static GameService Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void gp_LoginStart () {
		Social.localUser.Authenticate (storeLogin);
	}

	public bool getLoginStatus () {
		return Social.localUser.authenticated;
	}

	public void gp_LoginCloud () {
		Social.localUser.Authenticate (success => {
			// The result is saved before the cloud save opens.
			storeLogin (success);
			if (success) {
				MenuGame.Instance.showCloudSave ();
			}
		});
	}

	// MenuGame signs in again at the next start when this is "1".
	void storeLogin (bool success) {
		SavingManager.setDecData (0, "gp_log", success ? "1" : "0");
	}
}
