/*
 * Plays the menu's sound effects as one-shots on the sound source and sets both sources' volumes
 * from saved settings. Awake publishes the instance for other scripts.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	[SerializeField] AudioSource sound, music;
	[SerializeField] AudioClip cancel, generic, select, present, buy_smth;

	public static AudioManager Instance { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void playCancel () {
		sound.PlayOneShot (cancel);
	}

	public void playGeneric () {
		sound.PlayOneShot (generic);
	}

	public void playSelect () {
		sound.PlayOneShot (select);
	}

	public void playPresent () {
		sound.PlayOneShot (present);
	}

	public void playBuySmth () {
		sound.PlayOneShot (buy_smth);
	}

	public void changeVolumeSound () {
		// An unset key reads its default, or else "0", which gives silence.
		sound.volume = float.Parse (SavingManager.getDecData (0, "vol_snd"));
	}

	public void changeVolumeMusic () {
		music.volume = float.Parse (SavingManager.getDecData (0, "vol_msc"));
	}
}
