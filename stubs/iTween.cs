// Stand-in for the iTween tweening library: MoveTo, ScaleTo, RotateTo and Stop, each tween a
// component on its object that the frame step drives, with a linear ease whatever the EaseType.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeOutSine, easeOutBounce, easeOutElastic, easeInElastic }

	public enum LoopType { none, loop, pingPong }

	private enum Kind { Move, Scale, Rotate }

	private Kind kind;
	private Hashtable args;
	private float elapsed;
	private bool begun;
	private Vector3 from, to;
	private float time;

	public static Hashtable Hash (params object[] pairs)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		// An odd trailing key is dropped here; iTween logs an error and returns null.
		for (int i = 0; i + 1 < pairs.Length; i += 2)
			hash [pairs [i]] = pairs [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Move, args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Scale, args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Rotate, args);
	}

	// Ends every tween on the object where it stands, with no callback.
	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			tween.enabled = false;
			Destroy (tween);
		}
	}

	private static void Launch (GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	private float Number (string key, float fallback)
	{
		return args [key] == null ? fallback : Convert.ToSingle (args [key]);
	}

	private Vector3 Current {
		get {
			if (kind == Kind.Scale)
				return transform.localScale;
			if (kind == Kind.Rotate)
				return transform.eulerAngles;
			return args ["islocal"] is true ? transform.localPosition : transform.position;
		}
		set {
			if (kind == Kind.Scale)
				transform.localScale = value;
			else if (kind == Kind.Rotate)
				transform.eulerAngles = value;
			else if (args ["islocal"] is true)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0);
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			from = Current;
			Vector3 whole = args ["position"] is Vector3 position ? position : from;
			to = new Vector3 (Number ("x", whole.x), Number ("y", whole.y), Number ("z", whole.z));
			// With speed, time is the largest single-axis change over speed; iTween divides the
			// straight-line distance.
			time = args ["speed"] == null ? Number ("time", 1)
				: Math.Max (Math.Abs (to.x - from.x), Math.Max (Math.Abs (to.y - from.y), Math.Abs (to.z - from.z))) / Number ("speed", 1);
		}
		float t = time > 0 ? (elapsed - delay) / time : 1;
		object loop = args ["looptype"];
		if (loop is LoopType.loop)
			t %= 1;
		else if (loop is LoopType.pingPong)
			t = t % 2 > 1 ? 2 - t % 2 : t % 2;
		else if (t >= 1) {
			Current = to;
			enabled = false;
			Destroy (this);
			string oncomplete = args ["oncomplete"] as string;
			if (!string.IsNullOrEmpty (oncomplete))
				(args ["oncompletetarget"] as GameObject ?? gameObject).SendMessage (oncomplete, args ["oncompleteparams"]);
			return;
		}
		Current = new Vector3 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
	}
}
