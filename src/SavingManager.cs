using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's progress (getData) and the device's settings (getDecData), all strings, kept in PlayerPrefs
/// under "store_section_key". A value never set reads from Resources/defaults, else "0".
/// </summary>
public static class SavingManager {
	static Dictionary<string, string> defaults;

	public static string getData (int section, string key) {
		return get ("data_" + section + "_" + key);
	}

	public static void setData (int section, string key, string value) {
		PlayerPrefs.SetString ("data_" + section + "_" + key, value);
	}

	public static string getDecData (int section, string key) {
		return get ("dec_" + section + "_" + key);
	}

	public static void setDecData (int section, string key, string value) {
		PlayerPrefs.SetString ("dec_" + section + "_" + key, value);
	}

	public static void saveData () {
		PlayerPrefs.Save ();
	}

	static string get (string name) {
		if (PlayerPrefs.HasKey (name)) {
			return PlayerPrefs.GetString (name);
		}
		if (defaults == null) {
			defaults = LocalizationSupport.ReadKeys ("defaults");
		}
		string value;
		return defaults.TryGetValue (name, out value) ? value : "0";
	}
}
