using UnityEngine;

public class VipOpenPopup : MonoBehaviour {
	// Below 0 the offer rests: each Open only counts it up.
	public int Amount;
	public bool Activate;

	public static VipOpenPopup instance { get; private set; }

	void Awake () {
		instance = this;
	}

	public void Open () {
		if (Amount < 0) {
			Amount++;
		} else if (SavingManager.getData (6, "vip_buy") != "1") {
			MenuGame.Instance.buyVip ();
		}
	}
}
