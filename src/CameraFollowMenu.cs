/*
 * Applies the saved quality level and shadow setting on Start and whenever the settings ask, and
 * plays named menu animator states.
 */
using UnityEngine;

public class CameraFollowMenu : MonoBehaviour {
	[SerializeField] Animator anim;

	public static CameraFollowMenu Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	void Start () {
		updateQuality ();
		updateVision ();
	}

	public void updateQuality () {
		// The saved string is read digit by digit, so "2" gives level 2.
		QualitySettings.SetQualityLevel (intParse.ParseFast (SavingManager.getDecData (0, "quality")));
	}

	// "0" no shadows, "1" hard ones only, "2" all.
	public void updateVision () {
		string shadows = SavingManager.getDecData (0, "shadows");
		QualitySettings.shadows = shadows == "0" ? ShadowQuality.Disable : shadows == "1" ? ShadowQuality.HardOnly : ShadowQuality.All;
	}

	public void setMenuAnim (string state) {
		anim.Play (state);
	}
}
