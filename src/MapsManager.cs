/*
 * Shows or hides the world map. Awake reads the saved level into level_update, which NewLevel
 * shows plus one.
 */
using UnityEngine;

public class MapsManager : MonoBehaviour {
	[SerializeField] GameObject worldMap;

	// The latest level reached.
	public int level_update;

	public static MapsManager Instance { get; private set; }

	void Awake () {
		Instance = this;
		level_update = intParse.ParseFast (SavingManager.getData (1, "level"));
	}

	public void hideWorldMap () {
		worldMap.SetActive (false);
	}

	public void showWorldMap () {
		worldMap.SetActive (true);
	}
}
