using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the Unity player's part. It registers the build list and the scenes, loads build
/// index 0, then takes one command a line from standard input, acting as the player or the physics
/// would, until the game quits or the input ends; then PlayerPrefs is saved.
/// </summary>
public static class Program {

	const float frame = 1f / 30;

	public static void Main () {
		Scenes.Register ();
		Application.LoadLevel (0);
		Engine.Frame (frame);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
		PlayerPrefs.Save ();
		if (Engine.quit) {
			Console.WriteLine ("The game has quit.");
		}
	}

	/// <summary>
	/// click NAME, wait SECONDS, key escape, deliver right|left, pickup coins|time, hit blocker|wall, tip, show.
	/// Each click, key, contact and tip takes one frame, in which the game answers it.
	/// </summary>
	public static void Run (string command) {
		string[] words = command.Trim ().Split (' ');
		string name = words.Length > 1 ? words [1] : "";
		GameObject truck = Find ("truck");
		float seconds;
		bool action = true;
		switch (words [0]) {
		case "click":
			Click (name);
			break;
		case "wait" when float.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
			for (int i = (int)Math.Round (seconds / frame); i > 0; i--) {
				Engine.Frame (frame);
			}
			action = false;
			break;
		case "key" when name == "escape":
			Engine.key = KeyCode.Escape;
			break;
		case "deliver" when truck != null && (name == "right" || name == "left"):
			Touch ("customer", "OnTriggerEnter", Find ("gari" + name).GetComponent<Collider> ());
			break;
		case "pickup" when truck != null && (name == "coins" || name == "time"):
			Touch (name, "OnTriggerEnter", truck.GetComponent<Collider> ());
			break;
		case "hit" when truck != null && (name == "blocker" || name == "wall"):
			Touch (name, "OnCollisionEnter", new Collision { gameObject = Find ("gari") });
			break;
		case "tip" when truck != null:
			truck.transform.localEulerAngles = new Vector3 (0, 0, 90);
			break;
		case "show":
			Show ();
			action = false;
			break;
		default:
			Console.WriteLine ("Not here: " + command);
			action = false;
			break;
		}
		if (action) {
			Engine.Frame (frame);
		}
	}

	public static GameObject Find (string name) {
		return Engine.objects.Find (gameObject => gameObject.name == name);
	}

	/// <summary>
	/// A button calls the public method of that name on the scene's scripts.
	/// </summary>
	static void Click (string name) {
		MonoBehaviour script = Engine.behaviours.FirstOrDefault (behaviour => behaviour.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (script == null) {
			Console.WriteLine ("No button " + name + " here.");
		} else {
			script.gameObject.SendMessage (name);
		}
	}

	static void Touch (string name, string message, object value) {
		GameObject target = Find (name);
		if (target == null) {
			Console.WriteLine ("No " + name + " here.");
		} else {
			target.SendMessage (message, value);
		}
	}

	/// <summary>
	/// Prints the scene's name, then each shown panel with the enabled labels and sprites on it.
	/// </summary>
	static void Show () {
		Console.WriteLine ("Scene: " + Application.loadedLevelName);
		foreach (GameObject panel in Engine.objects.Where (item => item.GetComponent<UIPanel> () != null && item.GetComponent<UIPanel> ().alpha > 0)) {
			Console.WriteLine ("[" + panel.name + "]");
			foreach (GameObject item in Engine.objects.Where (item => item.activeSelf && item.name.StartsWith (panel.name + "/"))) {
				UIWidget widget = item.GetComponent<UIWidget> ();
				if (widget.enabled) {
					Console.WriteLine ("  " + item.name.Substring (panel.name.Length + 1) + ": " + (widget is UILabel ? ((UILabel)widget).text.Trim () : ((UISprite)widget).spriteName));
				}
			}
		}
	}
}
