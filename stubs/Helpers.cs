// Stand-ins for third-party code the scripts name: the PlayerPrefsX helper (string arrays kept in one
// PlayerPrefs string), the JsonFx namespace (nothing in it is called) and the AppMetrica config type.
using UnityEngine;

public static class PlayerPrefsX {
	public static void SetStringArray (string key, string[] value) {
		PlayerPrefs.SetString (key, string.Join ("|", value));
	}

	// A key never set reads as an empty array.
	public static string[] GetStringArray (string key) {
		return PlayerPrefs.HasKey (key) ? PlayerPrefs.GetString (key).Split ('|') : new string[0];
	}
}

public class YandexAppMetricaConfig {
}

namespace JsonFx.Json {
}
