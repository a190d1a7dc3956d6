/*
 * Starts the sky fog animation by enabling its animator.
 */
using UnityEngine;

public class SkyFog : MonoBehaviour {
	[SerializeField] Animator anim;

	public static SkyFog Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void startAnimation () {
		anim.enabled = true;
	}
}
