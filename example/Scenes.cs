using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene's named objects with the components its scripts use; no art, no scene files.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The keys are the names "load" accepts.
	/// </summary>
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> {
		{ "menu", Menu }, { "ingredients", IngredientsStep }, { "pouring", PouringStep },
		{ "decoration1", Decoration1 }, { "decoration3", Decoration3Step }, { "final", FinalPanel },
	};

	public static bool Build (string scene) {
		Action build;
		if (!builders.TryGetValue (scene, out build)) {
			return false;
		}
		Engine.Clear ();
		// Host turns click and drag points through Camera.main, so each scene gets a camera first.
		Obj ("Main Camera", 0, 0).AddComponent<Camera> ();
		build ();
		return true;
	}

	static void Menu () {
		GameObject menu = Obj ("MenuObj", 0, 0);
		menu.AddComponent<MainMenu> ();
		Obj ("LogoObject", 0, 0).AddComponent<Logo> ();
		string[] logo = { "Kids", "Fun", "Studio" };
		for (int i = 0; i < 3; i++) {
			// The logo letters sit at x -2, 0 and 2 with zero scale, so they start unseen.
			Sprite (logo [i], i * 2 - 2, 1).transform.localScale = new Vector3 (0, 0, 1);
		}
		Sprite ("HatAnim", 0, 2).AddComponent<tk2dSpriteAnimator> ().DefaultClip.length = 1;
		Sprite ("MainMenu", 0, 8);
		Sprite ("Title", -2.263481f, 5);
		Button (Sprite ("PlayBtn", -3.379542f, -5), menu, "Play");
		Button (Sprite ("RateBtn", -1.77f, -5), menu, "Rate");
		// The dialog starts at x 10, away from the origin it is moved to when opened.
		GameObject dialog = Sprite ("ExitDialog", 10, 0);
		dialog.AddComponent<ExitDialog> ();
		Button (Sprite ("YesBtn", -1, -1, dialog), dialog, "BtnYes");
		Button (Sprite ("NoBtn", 1, -1, dialog), dialog, "BtnNo");
	}

	static void IngredientsStep () {
		Obj ("Ingredient", 0, 0).AddComponent<Ingredients> ();
		Sprite ("Arrow", 4.263233f, 0.7684429f).AddComponent<DownArrowEffect> ();
		// Each item sits on its shelf spot 0.8 below the point that Drag sends the arrow back to.
		string[] items = { "MilkPack", "SugarPack", "FlourPack", "VanillaPack", "IceCreamBox", "BakingPack", "Egg1", "Egg2", "BBowl1", "SaltPack" };
		float[] arrowX = { 4.263233f, 3.43f, -4.09f, -2.422984f, -2.727785f, 1.75f, -4.104458f, -3.301534f, 1.924247f, 3.239741f };
		float[] arrowY = { 0.7684429f, 1.28f, 1.28f, 0.3703117f, 1.309793f, -0.19f, -0.3994659f, -0.4936347f, 1.188659f, 0.008935049f };
		for (int i = 0; i < items.Length; i++) {
			// Sorting orders run 10 to 19, one per item in list order.
			GameObject item = Sprite (items [i], arrowX [i], arrowY [i] - 0.8f);
			item.GetComponent<tk2dSprite> ().SortingOrder = 10 + i;
			item.AddComponent<BoxCollider> ();
			item.AddComponent<Drag> ();
		}
		// BBowl1 must already exist: the butter and BBowl2 are its children, with the butter at
		// local x -0.15 to 0.15.
		GameObject bowl = GameObject.Find ("BBowl1");
		for (int i = 1; i <= 4; i++) {
			Sprite ("Butter" + i, i * 0.1f - 0.25f, 0.1f, bowl);
		}
		Sprite ("BBowl2", 0, 0, bowl);
		StepEnd (0);
		// NextBtn waits at x 8 until the step slides it in.
		Sprite ("NextBtn", 8, 1.044131f);
	}

	static void PouringStep () {
		Obj ("Pouring", 0, 0).AddComponent<Pouring> ();
		GameObject spoon = Sprite ("Spoon", 3.38f, 0.9111406f);
		spoon.AddComponent<BoxCollider> ();
		spoon.AddComponent<DragSpoon> ();
		// Spn is the spoon tip, 0.3 below it, and is the object the touch command presses against
		// the pans and Bowl1.
		GameObject spn = Obj ("Spn", 0, -0.3f, spoon);
		spn.AddComponent<BoxCollider> ();
		spn.AddComponent<CollisionScript> ();
		Sprite ("Layer", 0.07906402f, 0.1136095f, spoon).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		Sprite ("Bowl1", 3.38f, 0.6f).AddComponent<BoxCollider> ();
		Sprite ("FinalMixing", 3.38f, 0.6f);
		Sprite ("Arrow", 3.38f, 1.8f).AddComponent<DownArrowEffect> ();
		float[] panX = { -0.94f, 1.53f, 3.36f };
		for (int i = 1; i <= 3; i++) {
			float x = panX [i - 1];
			Sprite ("CakeBowl" + i, x, -1.3f).AddComponent<BoxCollider> ();
			Sprite ("CakeBowl" + i + "Uper", x, -1.3f).GetComponent<tk2dSprite> ().SortingOrder = 8;
			// The cakes start flat, with y scale 0, and fill as batter is poured.
			Sprite ("Cake" + i, x, -1.4f).transform.localScale = new Vector3 (1, 0, 1);
			GameObject arrow = Sprite ("Arrow" + i, x, -0.3f);
			arrow.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			arrow.AddComponent<DownArrowEffect> ();
		}
		// Pouring also has the sounds Task1 to Task3.
		StepEnd (3);
		Sprite ("NextBtn", 8, 1.044131f);
	}

	static void Decoration1 () {
		GameObject script = Obj ("DecorationFirst", 0, 0);
		script.AddComponent<DecorationFirst> ();
		GameObject cakes = Obj ("Cakes", -6, -1.12f);
		float[] x = { 2.198657f, -0.29f, -2.51f };
		for (int i = 1; i <= 3; i++) {
			// Cakes is at x -6 and each cake sits at local x minus 2.22, so once Cakes reaches
			// 2.22, Cake1 is under Caraml1 at 2.198657.
			Sprite ("Cream" + i, 0, 0.7f, Sprite ("Cake" + i, x [i - 1] - 2.22f, 0, cakes));
			GameObject caraml = Sprite ("Caraml" + i, x [i - 1], 5);
			Button (caraml, script, "Caramel" + i + "Btn");
			caraml.AddComponent<ArrowEffect> ();
		}
		Obj ("FirstP", 2.2f, 1).AddComponent<ParticleSystem> ();
		Obj ("SecondP", -0.29f, 1).AddComponent<ParticleSystem> ();
		Obj ("ThirdP", -2.51f, 1).AddComponent<ParticleSystem> ();
		Sprite ("Mover", 0, -2).AddComponent<tk2dSpriteAnimator> ().DefaultClip.loops = true;
		for (int i = 1; i <= 6; i++) {
			Sprite ("Wheel" + i, i * 1.4f - 4.9f, -2.5f);
		}
		StepEnd (0);
		Button (Sprite ("NextBtn", 8, 1.044131f), script, "NextScene");
	}

	static void Decoration3Step () {
		GameObject script = Obj ("Decoration3", 0, 0);
		script.AddComponent<Decoration3> ();
		float[] x = { 2.18f, -0.26f, -2.33f };
		for (int i = 1; i <= 3; i++) {
			GameObject machine = Sprite ("CandyMachine" + i, x [i - 1], 5);
			Button (machine, script, "Candy" + i + "Btn");
			machine.AddComponent<ArrowEffect> ();
			Sprite ("Candy" + i, x [i - 1], 1.5f);
			Sprite ("Cream" + i, 0, 0.7f, Sprite ("Cake" + i, x [i - 1], -1.12f));
			Sprite ("Belt" + i, x [i - 1], -2);
		}
		StepEnd (0);
		Button (Sprite ("NextBtn", 8, 1.044131f), script, "NextScene");
	}

	static void FinalPanel () {
		GameObject script = Obj ("Final", 0, 0);
		script.AddComponent<Final> ();
		Sprite ("Kid", 1.5f, 0);
		Sprite ("Eyes", 1.5f, 0.5f);
		Sprite ("Cake", 0, -1);
		StepEnd (5);
		Button (Sprite ("HomeBtn", -8, 0.81f), script, "home");
		Button (Sprite ("ReplayBtn", -8, -0.73f), script, "replay");
		Button (Sprite ("RateBtn", -8, -2.33f), script, "rate");
	}

	// The celebration every step ends with: Task's particles, its Task1..N and Front1-4 sounds.
	static void StepEnd (int taskSounds) {
		Obj ("Task", 0, 0).AddComponent<ParticleSystem> ();
		for (int i = 1; i <= taskSounds; i++) {
			Obj ("Task" + i, 0, 0).AddComponent<AudioSource> ();
		}
		for (int i = 1; i <= 4; i++) {
			Obj ("Front" + i, 0, 0).AddComponent<AudioSource> ();
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to it; the parent setter
	/// keeps the world position, which localPosition then overwrites.
	/// </summary>
	static GameObject Obj (string name, float x, float y, GameObject parent = null) {
		GameObject obj = new GameObject (name);
		if (parent != null) {
			obj.transform.parent = parent.transform;
		}
		obj.transform.localPosition = new Vector3 (x, y, 0);
		return obj;
	}

	static GameObject Sprite (string name, float x, float y, GameObject parent = null) {
		GameObject obj = Obj (name, x, y, parent);
		obj.AddComponent<tk2dSprite> ();
		return obj;
	}

	/// <summary>
	/// Every button gets a BoxCollider, since Host clicks only objects with an enabled collider.
	/// </summary>
	static void Button (GameObject obj, GameObject target, string message) {
		obj.AddComponent<BoxCollider> ();
		tk2dButton button = obj.AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
	}
}
