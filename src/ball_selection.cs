/*
 * Records ball 4 as bought and selects it; the restore path only marks it bought. Cancelling
 * clears the purchase and falls back to ball 0 when ball 4 was selected.
 */
using UnityEngine;

public class ball_selection : MonoBehaviour {
	public static ball_selection Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void selectBall4 () {
		selectBall4_restore ();
		SavingManager.setData (6, "pl_ball1", "4");
	}

	public void selectBall4_restore () {
		SavingManager.setData (4, "x_buy", "1");
	}

	public void selectBall4_restore_cancel () {
		SavingManager.setData (4, "x_buy", "0");
		if (SavingManager.getData (6, "pl_ball1") == "4") {
			SavingManager.setData (6, "pl_ball1", "0");
		}
	}
}
