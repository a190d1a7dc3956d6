/*
 * Counts down from seconds on the Text beside it, once a second through Invoke, then clears the
 * text and calls MenuGame.Instance.unblockAdsVideo.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonTimer : MonoBehaviour {
	[SerializeField] int seconds = 30;
	int left;
	private Text text;

	void Awake () {
		text = GetComponent<Text> ();
	}

	public void startSecondsTimer () {
		left = seconds;
		text.text = left.ToString ();
		Invoke ("countDown", 1f);
	}

	void countDown () {
		left--;
		if (left > 0) {
			text.text = left.ToString ();
			Invoke ("countDown", 1f);
		} else {
			text.text = string.Empty;
			MenuGame.Instance.unblockAdsVideo ();
		}
	}
}
