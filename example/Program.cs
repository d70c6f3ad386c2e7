/*
 * Drives the game's scenes from standard input, one command per line, each run inside one frame of
 * Host.RunFrame. A scene that a command loads is built at the end of that frame, and its scripts
 * wake on the next frame. A "wait" line runs empty frames instead. Execute turns the other
 * commands into messages, key presses, trigger or collision calls and preference writes, and Show
 * prints the scene's state. Application.Quit raises quitting, which ends the read loop.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game's scenes in Unity's place: reads one command a line and runs a frame after each
/// (the README lists the commands).
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds each frame adds to the clock; "wait 1.5" rounds 1.5 / 0.1 to 15 frames.
	/// </summary>
	const float FrameLength = 0.1f;
	static bool quit;

	static void Main ()
	{
		Application.quitting += () => quit = true;
		Load ("MainMenu");
		string line;
		while (!quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>
	/// Loads the scene and runs its first frame.
	/// </summary>
	public static void Load (string scene)
	{
		// Register returns at once after its first call, so loading again adds no duplicate
		// scenes.
		Scenes.Register ();
		// LoadLevel only records the scene; RunFrame builds it before that frame's Awake and
		// Start.
		Application.LoadLevel (scene);
		Host.RunFrame (FrameLength);
	}

	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A "wait" with an unreadable number falls through to Execute, which reports it as no such
		// command.
		if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			for (int i = 0; i < Math.Round (seconds / FrameLength); i++)
				Host.RunFrame (FrameLength);
		} else if (words.Length > 0) {
			// The command runs after Awake and Start and before Update; an empty line runs no
			// frame at all.
			Host.RunFrame (FrameLength, () => Execute (words));
		}
	}

	static void Execute (string[] words)
	{
		switch (words [0]) {
		case "click":
			// click takes an object, a method and an optional whole number, e.g. "click Dashboard
			// hornButtonDown".
			GameObject target = words.Length == 3 || words.Length == 4 ? Found (words [1]) : null;
			if (!target)
				break;
			if (words.Length == 3)
				target.SendMessage (words [2]);
			else if (int.TryParse (words [3], out int number))
				target.SendMessage (words [2], number);
			else
				Console.WriteLine ("not a number: " + words [3]);
			break;
		case "key":
			if (words.Length == 2 && Enum.TryParse (words [1], out KeyCode key))
				Host.PressKey (key);
			else
				Console.WriteLine ("no such key: " + string.Join (" ", words.Skip (1)));
			break;
		case "enter":
		case "leave":
		case "hit":
		case "unhit":
			// The first name receives the call and the second is the one touching it: "hit Bump
			// Bus" tells Bump that Bus collided with it.
			if (words.Length == 3)
				Touch (words [0], Found (words [1]), Found (words [2]));
			break;
		case "set":
			// An integer is tried first, so "set UserCash 250" stores an int while "set x 2.5"
			// stores a float; GetInt on a float key then gives its default.
			if (words.Length == 3 && int.TryParse (words [2], out int whole))
				PlayerPrefs.SetInt (words [1], whole);
			else if (words.Length == 3 && float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
				PlayerPrefs.SetFloat (words [1], value);
			else
				Console.WriteLine ("set takes a key and a number");
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("no such command: " + string.Join (" ", words));
			break;
		}
	}

	static GameObject Found (string name)
	{
		// Find skips inactive objects, so a hidden dialog cannot be clicked or touched.
		GameObject found = GameObject.Find (name);
		if (!found)
			Console.WriteLine ("no active object named " + name);
		return found;
	}

	/// <summary>
	/// The physics engine's part: other's collider enters or leaves target's trigger, or starts or
	/// ends a collision with it.
	/// </summary>
	static void Touch (string how, GameObject target, GameObject other)
	{
		if (!target || !other)
			return;
		Collider collider = other.GetComponent<Collider> ();
		if (collider == null || target.GetComponent<Collider> () == null) {
			Console.WriteLine (target.name + " and " + other.name + " don't both have a collider");
		} else if (how == "enter") {
			target.SendMessage ("OnTriggerEnter", collider);
		} else if (how == "leave") {
			target.SendMessage ("OnTriggerExit", collider);
		} else {
			target.SendMessage (how == "hit" ? "OnCollisionEnter" : "OnCollisionExit", new Collision (other));
		}
	}

	static void Show ()
	{
		Console.WriteLine (FormattableString.Invariant ($"scene {Application.loadedLevelName}, time scale {Time.timeScale}, quality level {QualitySettings.GetQualityLevel ()}"));
		Console.WriteLine ("prefs: " + string.Join (", ", Host.Prefs.Select (p => p.Key + "=" + Convert.ToString (p.Value, CultureInfo.InvariantCulture))));
		foreach (Transform shown in UnityEngine.Object.FindObjectsOfType<Transform> ())
			Console.WriteLine (shown.gameObject.name + " " + shown.position + string.Concat (shown.gameObject.GetComponents<Component> ().Select (Describe)));
	}

	static string Describe (Component component)
	{
		// Component types with no case, such as Transform and Collider, add nothing to the line.
		switch (component) {
		case Text text:
			return ", text \"" + text.text + "\"";
		case Image image:
			return ", image " + (image.sprite ? image.sprite.name : "blank") + (image.enabled ? "" : " (disabled)");
		case AudioSource sound:
			return FormattableString.Invariant ($", sound {(sound.isPlaying ? "playing" : "stopped")} volume {sound.volume}{(sound.enabled ? "" : " (disabled)")}");
		case Animator animator:
			return ", walk " + animator.GetBool ("walk");
		case Rigidbody body:
			return body.isKinematic ? ", kinematic" : "";
		case MonoBehaviour script:
			return ", " + script.GetType ().Name + (script.enabled ? "" : " (disabled)");
		default:
			return "";
		}
	}
}
