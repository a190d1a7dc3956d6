/*
 * Shows the loading screen object, then asks SceneManager to load the named scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadManager : MonoBehaviour {
	[SerializeField] GameObject loading_screen;

	public static LoadManager Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void loadScene (string name) {
		loading_screen.SetActive (true);
		SceneManager.LoadScene (name);
	}
}
