/*
 * Helpers that run text commands and look up scene objects. Since Lines swaps the process-wide
 * console writer, the assembly attribute turns off parallel runs so captured output never mixes.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays commands through the example host and keeps what it printed.
public static class Play {

	public static string Lines (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string line in lines)
				Host.Execute (line);
		} finally {
			// Restored in finally so that a failing command does not leave later tests writing
			// into this buffer.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static Transform At (string name) {
		return GameObject.Find (name).transform;
	}

	public static tk2dSprite Sprite (string name) {
		return GameObject.Find (name).GetComponent<tk2dSprite> ();
	}

	public static void Near (float x, float y, Vector3 actual) {
		// Compares after rounding to two decimal places, so 3.8 matches 3.804 but not 3.81.
		Assert.Equal (x, actual.x, 2);
		Assert.Equal (y, actual.y, 2);
	}
}
