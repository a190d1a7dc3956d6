using UnityEngine;
using UnityEngine.UI;

public class gold_scores : MonoBehaviour {
	private Text text;

	public static gold_scores Instance { get; private set; }

	void Awake () {
		Instance = this;

		text = GetComponent<Text> ();
	}

	void Start () {
		updateGold ();
	}

	// The caller saves the new gold right after this call, so the total is shown a moment later.
	public void getGold (string amount) {
		text.text = "+" + amount;
		CancelInvoke ("updateGold");
		Invoke ("updateGold", 0.8f);
	}

	public void getKey (string amount) {
		KeyText.Instance.GetComponent<Text> ().text = "+" + amount;
		KeyText.Instance.updateKeyGet ();
	}

	void updateGold () {
		text.text = ValueSeparator.getSeparatedValue (SavingManager.getData (1, "gold"));
	}
}
