using UnityEngine;

public class CanvSwitch : MonoBehaviour {
	[SerializeField] Canvas[] pages;

	public static CanvSwitch Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	// Page 99 is no page: 99 -> n opens n, n -> 99 closes n.
	public void switch_page_go_fast (int from, int to) {
		if (from != 99) {
			pages[from].enabled = false;
		}
		if (to != 99) {
			pages[to].enabled = true;
		}
	}
}
