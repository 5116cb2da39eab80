using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of Unity: reads one command a line, builds scenes, runs frames and takes input.
/// </summary>
public static class Host {

	static void Main () {
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Text from '#' on is a note; empty lines are skipped without echo.
			int hash = line.IndexOf ('#');
			line = (hash < 0 ? line : line.Substring (0, hash)).Trim ();
			if (line.Length == 0)
				continue;
			Console.WriteLine ("> " + line);
			// A failing command prints its message and reading goes on; Execute itself catches
			// nothing.
			try {
				Execute (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void Execute (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// The key is verb plus word count, so "run 2" matches "run/2" and any other count falls to
		// "unknown command".
		switch (words [0] + "/" + words.Length) {
		case "load/2":
			if (!Scenes.Build (words [1]))
				Console.WriteLine ("unknown scene: " + words [1]);
			return;
		case "set/3":
			// Only public GameManager fields match, by exact name; "set kid 2" converts "2" to the
			// field's type.
			FieldInfo field = typeof (GameManager).GetField (words [1]);
			if (field == null)
				Console.WriteLine ("unknown field: " + words [1]);
			else
				field.SetValue (GameManager.Instance, Convert.ChangeType (words [2], field.FieldType, CultureInfo.InvariantCulture));
			return;
		case "run/2":
			Run (Number (words [1]));
			return;
		case "key/3":
			KeyCode key;
			if (!Enum.TryParse (words [1], out key)) {
				Console.WriteLine ("unknown key: " + words [1]);
				return;
			}
			// The key is added before the frames run.
			Input.down.Add (key);
			Run (Number (words [2]));
			return;
		}
		GameObject obj = words.Length > 1 ? GameObject.Find (words [1]) : null;
		switch (words [0] + "/" + words.Length) {
		case "click/2":
			if (Found (words [1], obj) && Pointable (obj)) {
				obj.SendMessage ("OnMouseDown");
				obj.SendMessage ("OnMouseUp");
			}
			return;
		case "drag/4":
			if (Found (words [1], obj) && Pointable (obj)) {
				obj.SendMessage ("OnMouseDown");
				Input.mousePosition = Camera.main.WorldToScreenPoint (new Vector3 (Number (words [2]), Number (words [3]), 0));
				obj.SendMessage ("OnMouseDrag");
				// One frame runs between the drag and the release.
				Engine.Step ();
				obj.SendMessage ("OnMouseUp");
			}
			return;
		case "touch/4":
			GameObject other = GameObject.Find (words [2]);
			if (!Found (words [1], obj) || !Found (words [2], other))
				return;
			Collider collider = other.GetComponent<Collider> ();
			obj.SendMessage ("OnTriggerEnter", collider);
			// Enter once, then Stay on each frame; OnTriggerExit is never sent.
			for (int frames = Frames (Number (words [3])); frames > 0; frames--) {
				obj.SendMessage ("OnTriggerStay", collider);
				Engine.Step ();
			}
			return;
		case "show/2":
			if (Found (words [1], obj))
				Console.WriteLine (Show (obj));
			return;
		}
		Console.WriteLine ("unknown command: " + line);
	}

	static bool Found (string name, GameObject obj) {
		if (obj == null)
			Console.WriteLine ("no object: " + name);
		return obj != null;
	}

	// Mouse events reach an object only while it has an enabled collider, as in Unity.
	static bool Pointable (GameObject obj) {
		Collider collider = obj.GetComponent<Collider> ();
		if (collider == null || !collider.enabled) {
			Console.WriteLine (obj.name + " has no enabled collider");
			return false;
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint (obj.transform.position);
		return true;
	}

	static void Run (float seconds) {
		for (int frames = Frames (seconds); frames > 0; frames--)
			Engine.Step ();
	}

	static int Frames (float seconds) {
		// Sixty frames a second, rounded: 1.5 gives 90 frames, 0.005 gives 0.
		return (int)Math.Round (seconds * 60);
	}

	static float Number (string word) {
		// Invariant culture, so "0.5" reads the same under any locale.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static string Show (GameObject obj) {
		Transform t = obj.transform;
		// At most three decimals, trailing zeros dropped: 0.12345 prints "0.123", 1 prints "1".
		string text = obj.name + " pos=" + Format (t.position) + " scale=" + Format (t.localScale) + " rotz=" + Format (t.eulerAngles.z);
		tk2dSprite sprite = obj.GetComponent<tk2dSprite> ();
		if (sprite != null)
			text += " sprite=" + sprite.CurrentSpriteName + " alpha=" + Format (sprite.color.a) + " order=" + sprite.SortingOrder;
		tk2dButton button = obj.GetComponent<tk2dButton> ();
		if (button != null)
			text += " button=" + (button.enabled ? "on" : "off");
		Collider collider = obj.GetComponent<Collider> ();
		if (collider != null)
			text += " collider=" + (collider.enabled ? "on" : "off");
		ParticleSystem particles = obj.GetComponent<ParticleSystem> ();
		AudioSource audio = obj.GetComponent<AudioSource> ();
		tk2dSpriteAnimator animator = obj.GetComponent<tk2dSpriteAnimator> ();
		if (particles != null || audio != null || animator != null)
			text += " playing=" + ((particles != null && particles.isPlaying) || (audio != null && audio.played) || (animator != null && animator.Playing) ? "yes" : "no");
		return text;
	}

	static string Format (float value) {
		return value.ToString ("0.###", CultureInfo.InvariantCulture);
	}

	static string Format (Vector3 v) {
		return "(" + Format (v.x) + ", " + Format (v.y) + ", " + Format (v.z) + ")";
	}
}
