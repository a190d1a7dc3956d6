using UnityEngine;

/// <summary>
/// The in-level menu; the levels are not part of this project, only numberFPS is read here.
/// </summary>
public class MenuInGame : MonoBehaviour {
	// 1 once a level has measured the frame rate.
	public static int numberFPS;
}
