using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key, from the key=value file of the current language in Resources (en, ru).
/// </summary>
public static class LocalizationSupport {
	public static string language = "en";
	static string loaded;
	static Dictionary<string, string> texts;

	public static string GetString (string key) {
		if (loaded != language) {
			texts = ReadKeys (language);
			loaded = language;
		}
		string text;
		return texts.TryGetValue (key, out text) ? text : key;
	}

	// Reads a key=value text asset from Resources.
	public static Dictionary<string, string> ReadKeys (string asset) {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		foreach (string line in Resources.Load<TextAsset> (asset).text.Split ('\n')) {
			int split = line.IndexOf ('=');
			if (split > 0) {
				values[line.Substring (0, split)] = line.Substring (split + 1).TrimEnd ('\r');
			}
		}
		return values;
	}
}
