/*
 * Builds the whole menu scene in memory. It makes 44 page canvases and one object for each listed
 * script, then fills every public or [SerializeField] field that is still null with a new object
 * named after that field, and hand-wires what that pass cannot guess. Awake and Start run only
 * when FrameLoop runs a frame, so the scene needs at least one frame before it shows a real state.
 * Run parses a typed command and advances frames, presses a key, moves a volume slider or invokes
 * a public method by reflection. Screen prints the enabled pages, whether the world map shows, and
 * the visible texts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the menu scene from the real classes, as a scene file would, and
/// runs typed commands on it as its buttons and sliders would.
/// </summary>
public class MenuScene {
	/// <summary>
	/// Instance fields of any visibility, used both to find serialized fields and to read or write
	/// them by name in Get and set.
	/// </summary>
	const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	static readonly Type[] scripts = {
		typeof (MenuGame), typeof (SubscriptionManagers), typeof (KeyText), typeof (AppodealInit), typeof (ButtonAdsCheckpoint),
		typeof (LangSelection), typeof (CanvSwitch), typeof (AudioManager), typeof (MapsManager), typeof (gold_scores),
		typeof (GameService), typeof (InfoPopup), typeof (SkyFog), typeof (NewLevel), typeof (GoalsManager), typeof (UpdateStatus),
		typeof (VipOpenPopup), typeof (ball_selection), typeof (UpgradePopup), typeof (SettingsSelection),
		typeof (CameraFollowMenu), typeof (LoadManager),
	};

	// Scripts that write the Text beside them.
	static readonly Type[] besideText = { typeof (KeyText), typeof (gold_scores), typeof (LangText), typeof (ButtonTimer) };

	// Purchase results come from the store alone.
	static readonly string[] storeCalls = {
		"buyStartAction", "buyVipAction", "buyColorAction", "buyExpAction", "buyUnbreakAction", "buyGld1", "buyGld2", "buyGld3",
		"buyKey1", "buyKey2", "buyKey3", "buyKey4", "restoreCompleted", "failPurchaseColor", "failPurchaseUnbreak", "failPurchaseExp",
	};

	/// <summary>
	/// Indexes run from 0 to 43, and only page 33 starts enabled. CanvSwitch gets this same array,
	/// so its page changes show in the "pages:" line of Screen.
	/// </summary>
	public readonly Canvas[] pages = new Canvas[44];
	/// <summary>
	/// Every component made through add, in creation order.
	/// </summary>
	readonly List<Component> parts = new List<Component> ();

	public MenuScene () {
		for (int i = 0; i < pages.Length; i++) {
			pages[i] = new GameObject ("page " + i).AddComponent<Canvas> ();
			pages[i].enabled = i == 33;
		}
		foreach (Type script in scripts) {
			add (new GameObject (script.Name), script);
		}
		// A field left empty gets a new object named after it.
		for (int i = 0; i < parts.Count; i++) {
			// Indexing by count rather than foreach is needed because add appends to parts inside
			// this loop. Components created for empty fields are reached too, and get their own
			// fields filled.
			foreach (FieldInfo field in parts[i].GetType ().GetFields (fields)) {
				// Value-type fields are never null, so ints and bools keep their initializers.
				if ((field.IsPublic || field.IsDefined (typeof (SerializeField))) && field.GetValue (parts[i]) == null) {
					Type type = field.FieldType;
					// For example, AudioManager.sound, an AudioSource, gets an object "sound"
					// whose component is added through add, and AudioManager.cancel gets a bare
					// AudioClip named "cancel". Arrays and strings match none of the three cases
					// and stay null, which is why they are wired below.
					object value = type == typeof (GameObject) ? new GameObject (field.Name)
						: type.IsSubclassOf (typeof (Component)) ? add (new GameObject (field.Name), type)
						: type.IsSubclassOf (typeof (UnityEngine.Object)) ? named ((UnityEngine.Object)Activator.CreateInstance (type), field.Name) : null;
					field.SetValue (parts[i], value);
				}
			}
		}

		// This works before any frame has run because it searches live objects; the Instance
		// properties are set only in Awake.
		MenuGame menu = Get<MenuGame> ();
		Get<GameObject> (menu, "try_for_free").AddComponent<Animator> ();
		Get<GameObject> (menu, "try_for_free_upg").AddComponent<Animator> ();
		// LangText.key is a string, so the fill pass left it null. Its object already has a Text,
		// because LangText is in besideText.
		Get<LangText> (menu, "unbreak_lang").updateString ("Get_unbreak1");
		foreach (FieldInfo field in typeof (SubscriptionManagers).GetFields (fields).Where (f => f.FieldType == typeof (GameObject))) {
			child ((GameObject)field.GetValue (Get<SubscriptionManagers> ()), "button").AddComponent<Button> ();
		}
		Get<ButtonAdsCheckpoint> ().gameObject.AddComponent<Button> ();
		Get<ButtonAdsCheckpoint> ().gameObject.AddComponent<Image> ();
		// Placed under page 4's canvas object, so a GetComponentInParent<Canvas> search from it
		// finds that canvas.
		Get<ButtonAdsCheckpoint> ().transform.SetParent (pages[4].transform);
		set (Get<CanvSwitch> (), "pages", pages);
		// SettingsSelection shows only the option whose name equals the saved value. "control" has
		// no "0" option, so a saved "0" leaves no control option shown.
		set (Get<SettingsSelection> (), "lighting", options ("lighting", "0", "1", "2"));
		set (Get<SettingsSelection> (), "visibility", options ("visibility", "0", "1", "2"));
		set (Get<SettingsSelection> (), "control", options ("control", "1", "2"));
		// refreshAllGoals writes "saved/target" to these lines, for example "7/30".
		set (Get<GoalsManager> (), "goals", new[] { goal ("all_mdl", 30), goal ("level", 20) });
	}

	/// <summary>
	/// Returns the first live T in creation order, inactive ones included. First throws
	/// InvalidOperationException when there is none.
	/// </summary>
	public static T Get<T> () where T : Component {
		return Resources.FindObjectsOfTypeAll<T> ().First ();
	}

	// A script's field, as the scene filled it.
	public static T Get<T> (object part, string name) {
		// A wrong name makes GetField return null, so the call throws NullReferenceException; a
		// wrong T throws InvalidCastException.
		return (T)part.GetType ().GetField (name, fields).GetValue (part);
	}

	static void set (object part, string name, object value) {
		part.GetType ().GetField (name, fields).SetValue (part, value);
	}

	/// <summary>
	/// The besideText scripts get a Text on the same object because they read it with
	/// GetComponent&lt;Text&gt;.
	/// </summary>
	Component add (GameObject obj, Type type) {
		Component part = obj.AddComponent (type);
		parts.Add (part);
		if (besideText.Contains (type)) {
			obj.AddComponent<Text> ();
		}
		return part;
	}

	static UnityEngine.Object named (UnityEngine.Object obj, string name) {
		obj.name = name;
		return obj;
	}

	static GameObject child (GameObject parent, string name) {
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (parent.transform);
		return obj;
	}

	/// <summary>
	/// The group's parent stays active, so each option's visibility rests only on its own
	/// activeSelf.
	/// </summary>
	static GameObject[] options (string group, params string[] values) {
		GameObject parent = new GameObject (group);
		return values.Select (v => {
			GameObject option = child (parent, v);
			option.AddComponent<Text> ().text = "chosen " + group;
			return option;
		}).ToArray ();
	}

	static GoalsManager.Goal goal (string key, int target) {
		return new GoalsManager.Goal { key = key, target = target, line = new GameObject ("goal " + key).AddComponent<Text> () };
	}

	/// <summary>
	/// "Component method [argument]" presses a button; "wait seconds"; "press Escape";
	/// "volume sound|music value" moves a slider. Each runs a frame at the least.
	/// </summary>
	public void Run (string command) {
		// The command is split into at most three words, so an argument may hold spaces:
		// "InfoPopup showRestoreInfo Restore done" passes "Restore done". A one-word command
		// throws IndexOutOfRangeException at word[1].
		string[] word = command.Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (word[0] == "wait") {
			FrameLoop.Run (float.Parse (word[1], CultureInfo.InvariantCulture));
		} else if (word[0] == "press") {
			FrameLoop.Press ((KeyCode)Enum.Parse (typeof (KeyCode), word[1]));
		} else if (word[0] == "volume") {
			// "volume music 0.5" sets volume_music to 0.5 and calls changeVolumeMusic. A word with
			// no matching slider field throws before any call is made.
			Get<Slider> (Get<MenuGame> (), "volume_" + word[1]).value = float.Parse (word[2], CultureInfo.InvariantCulture);
			call (Get<MenuGame> (), word[1] == "sound" ? "changeVolumeSound" : "changeVolumeMusic", null);
		} else if (storeCalls.Contains (word[1])) {
			Console.WriteLine (word[1] + ": only the store calls it");
		} else {
			// The first live component whose exact type name matches is used, even an inactive
			// one.
			call (Resources.FindObjectsOfTypeAll<Component> ().First (c => c.GetType ().Name == word[0]), word[1], word.Length > 2 ? word[2] : null);
		}
	}

	/// <summary>
	/// Only public instance methods are searched. An argument is converted to the first parameter's
	/// type with the invariant culture, so "0.5" becomes 0.5f.
	/// </summary>
	static void call (Component part, string name, string argument) {
		MethodInfo method = part.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public);
		ParameterInfo[] parameters = method.GetParameters ();
		method.Invoke (part, parameters.Length == 0 ? null
			: new[] { Convert.ChangeType (argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
		// One frame lets new scripts wake and runs any Invoke already due before Screen reads the
		// scene.
		FrameLoop.Run (0);
	}

	// What the screen shows: the open pages, the world map and each Text of an active object.
	public string Screen () {
		List<string> lines = new List<string> {
			"pages: " + string.Join (" ", Enumerable.Range (0, pages.Length).Where (i => pages[i].enabled)),
			"world map: " + (Get<GameObject> (Get<MapsManager> (), "worldMap").activeInHierarchy ? "shown" : "hidden"),
		};
		// A Text emptied at runtime, such as ButtonTimer's at zero, drops out of the listing.
		lines.AddRange (Resources.FindObjectsOfTypeAll<Text> ().Where (t => t.gameObject.activeInHierarchy && !string.IsNullOrEmpty (t.text))
			.Select (t => "  " + t.name + ": " + t.text));
		return string.Join (Environment.NewLine, lines);
	}
}
