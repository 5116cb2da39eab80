// Stand-in for Unity's static services: Debug, Random, Input (set by the host), Application (prints
// and records what was asked, loads nothing), Screen, Cursor and the RequireComponent attribute.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public enum KeyCode
	{
		None, Escape, Space, Return
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// Keys that went down this frame; the frame step empties it.
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}
	}

	public static class Application
	{
		public static readonly List<string> asked = new List<string> ();

		public static void LoadLevel (int index)
		{
			Ask ("LoadLevel " + index);
		}

		public static void Quit ()
		{
			Ask ("Quit");
		}

		private static void Ask (string what)
		{
			asked.Add (what);
			Console.WriteLine ("Application." + what);
		}
	}

	public enum ScreenOrientation
	{
		Portrait, Landscape
	}

	public static class Screen
	{
		public static bool fullScreen;
		public static ScreenOrientation orientation;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}
}
