using UnityEngine;

public class FPSCounter : MonoBehaviour {
	static int frames;
	static float time;

	void Update () {
		frames++;
		time += Time.deltaTime;
	}

	// The average frames a second so far.
	public static float FPSaverage () {
		return frames / time;
	}
}
