// Stand-in for the Unity engine: only the part of its API that the menu scripts call, and a plain
// frame loop of its own (FrameLoop) in place of the engine's player. Nothing is rendered; what a
// player would see or hear of the engine (logs, sounds, opened addresses, scene loads) is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal static readonly List<Object> live = new List<Object> ();
		string objectName;
		bool destroyed;

		public Object () {
			live.Add (this);
		}

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal void destroy () {
			destroyed = true;
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () where T : Component {
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		// This object's components, then depth first those of its active children.
		public T[] GetComponentsInChildren<T> () where T : Component {
			return components.OfType<T> ().Concat (transform.children.Where (c => c.gameObject.activeInHierarchy)
				.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) {
			return live.OfType<GameObject> ().FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component {
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			return gameObject.GetComponentsInChildren<T> ();
		}

		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = transform; !(t is null); t = t.parent) {
				T found = t.GetComponent<T> ();
				if (!(found is null)) {
					return found;
				}
			}
			return null;
		}
	}

	public class Transform : Component {
		public readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public void SetParent (Transform parent) {
			this.parent = parent;
			parent.children.Add (this);
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Fires when due, even while the behaviour is disabled, as in the engine.
		public void Invoke (string methodName, float time) {
			FrameLoop.invokes.Add (new FrameLoop.Call { target = this, method = methodName, due = Time.realtimeSinceStartup + time });
		}

		public void CancelInvoke (string methodName) {
			FrameLoop.invokes.RemoveAll (c => ReferenceEquals (c.target, this) && c.method == methodName);
		}

		// Calls a method by name, private ones too; an error is printed and the loop goes on, as in the engine.
		internal void send (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (this, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("error in " + GetType ().Name + "." + methodName + ": " + e.InnerException);
			}
		}
	}

	/// <summary>
	/// The stand-in's own frame loop (not engine API). Each frame calls Awake once on every script added
	/// since the last frame, all of them before any Start; Start before a script's first Update; Update
	/// on enabled scripts of active objects; then the Invoke calls that fall due.
	/// </summary>
	public static class FrameLoop {
		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static readonly List<Call> invokes = new List<Call> ();

		// Set by Application.Quit.
		public static bool stopped { get; internal set; }

		// Runs frames of a fixed step for some seconds; one frame at the least.
		public static void Run (float seconds, float step = 1 / 60f) {
			int frames = Math.Max (1, (int)Math.Round (seconds / step));
			for (int i = 0; i < frames && !stopped; i++) {
				Step (step);
			}
		}

		// Holds the key down for one frame.
		public static void Press (KeyCode key) {
			Input.pressed = key;
			Run (0);
			Input.pressed = KeyCode.None;
		}

		// Ends the scene: every object is destroyed and no call is left to fire.
		public static void Clear () {
			foreach (Object o in Object.live) {
				o.destroy ();
			}
			Object.live.Clear ();
			invokes.Clear ();
			stopped = false;
		}

		static void Step (float step) {
			Time.deltaTime = step;
			Time.realtimeSinceStartup += step;
			List<MonoBehaviour> scripts = Object.live.OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.awoken)) {
				script.awoken = true;
				script.send ("Awake");
			}
			foreach (MonoBehaviour script in scripts.Where (runs).Where (s => !s.started)) {
				script.started = true;
				script.send ("Start");
			}
			foreach (MonoBehaviour script in scripts.Where (runs)) {
				script.send ("Update");
			}
			foreach (Call call in invokes.Where (c => c.due <= Time.realtimeSinceStartup).OrderBy (c => c.due).ToList ()) {
				invokes.Remove (call);
				call.target.send (call.method);
			}
		}

		static bool runs (MonoBehaviour script) {
			return script.enabled && script.gameObject.activeInHierarchy;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class RuntimeAnimatorController : Object {
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;

		public void Play (string stateName) {
		}

		public void SetTrigger (string name) {
		}
	}

	public class Canvas : Behaviour {
	}

	public class MeshCollider : Behaviour {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class TextAsset : Object {
		public TextAsset (string text) {
			this.text = text;
		}

		public string text { get; private set; }
	}

	public struct Color {
		public readonly float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in memory; written to playerprefs.txt in the working directory on Save (and at quit), one
	/// "key, type, value" line a value, and read back at the next start.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		static PlayerPrefs () {
			if (File.Exists (file)) {
				foreach (string[] part in File.ReadAllLines (file).Select (l => l.Split ('\t', 3))) {
					values[part[0]] = part[1] == "i" ? int.Parse (part[2], CultureInfo.InvariantCulture)
						: part[1] == "f" ? float.Parse (part[2], CultureInfo.InvariantCulture) : (object)part[2];
				}
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return get (key, defaultValue);
		}

		public static float GetFloat (string key, float defaultValue = 0) {
			return get (key, defaultValue);
		}

		public static string GetString (string key, string defaultValue = "") {
			return get (key, defaultValue);
		}

		static T get<T> (string key, T defaultValue) {
			object value;
			return values.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void SetFloat (string key, float value) {
			values[key] = value;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (v => v.Key + "\t" + (v.Value is int ? "i" : v.Value is float ? "f" : "s")
				+ "\t" + Convert.ToString (v.Value, CultureInfo.InvariantCulture)));
		}
	}

	public enum SystemLanguage {
		English,
		Russian,
		Unknown,
	}

	public static class Application {
		public static int targetFrameRate;

		// From the machine's UI culture.
		public static SystemLanguage systemLanguage {
			get {
				SystemLanguage language;
				return Enum.TryParse (CultureInfo.CurrentUICulture.EnglishName.Split (' ')[0], out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open: " + url);
		}

		public static void Quit () {
			PlayerPrefs.Save ();
			FrameLoop.stopped = true;
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float realtimeSinceStartup { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		None,
		Escape,
	}

	public static class Input {
		internal static KeyCode pressed;

		public static bool GetKeyDown (KeyCode key) {
			return pressed == key;
		}
	}

	public static class Resources {
		// Live objects, inactive ones too.
		public static T[] FindObjectsOfTypeAll<T> () where T : Object {
			return Object.live.OfType<T> ().ToArray ();
		}

		// Text assets only, from the Resources folder beside the build.
		public static T Load<T> (string path) where T : Object {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists (file) ? new TextAsset (File.ReadAllText (file)) as T : null;
		}
	}

	public enum ShadowQuality {
		Disable,
		HardOnly,
		All,
	}

	public static class QualitySettings {
		static int level;

		public static ShadowQuality shadows;

		public static void SetQualityLevel (int index) {
			level = index;
		}

		public static int GetQualityLevel () {
			return level;
		}
	}

	// The sign-in service: the local player signs in whenever asked.
	public static class Social {
		public static readonly LocalUser localUser = new LocalUser ();
	}

	public class LocalUser {
		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			callback (true);
		}
	}

	// The device: no app is installed besides the game.
	public class AndroidJavaObject : IDisposable {
		readonly List<AndroidJavaObject> installedPackages = new List<AndroidJavaObject> ();
		readonly string packageName;

		public AndroidJavaObject (string packageName) {
			this.packageName = packageName;
		}

		public T Call<T> (string methodName, params object[] args) {
			object result = methodName == "size" ? installedPackages.Count
				: methodName == "get" ? installedPackages[(int)args[0]] : (object)this;
			return (T)result;
		}

		public T Get<T> (string fieldName) {
			return (T)(object)packageName;
		}

		public void Dispose () {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}

		public T GetStatic<T> (string fieldName) {
			return (T)(object)this;
		}
	}
}

namespace UnityEngine.UI {
	// What draws a UI element; a disabled one is neither drawn nor hit by a tap.
	public class Graphic : Behaviour {
	}

	public class Image : Graphic {
	}

	public class Text : Graphic {
		public string text;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {
		public float value;
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent (string customEventName) {
			Console.WriteLine ("event: " + customEventName);
		}

		public static void FlushEvents () {
			Console.WriteLine ("events flushed");
		}
	}
}

namespace UnityEngine.SceneManagement {
	// No scene is written: loading one only prints its name.
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Console.WriteLine ("load scene: " + sceneName);
		}
	}
}

namespace UnityEngine.Audio {
}

namespace UnityEngine.Rendering {
}

namespace UnityEngine.Networking {
}

namespace UnityEngine.EventSystems {
}
