/*
 * Walks four game steps through commands. Ingredients snap back unless dropped on the target, and
 * ten drops end the step. A spoon must be filled from Bowl1 before each pour, and three pans take
 * two pours each. Toppings respond only after the cakes stop, and candy machines drop three
 * candies. Each step ends with NextBtn sliding to about (3.8, 1.04), and two steps share a check
 * that the celebration fires once.
 */
using UnityEngine;
using Xunit;
using static Play;

public class StepTests {

	/// <summary>
	/// The ten draggables the ingredient step needs; dropping each at (-0.5, 0.2) finishes it.
	/// </summary>
	static readonly string[] Items = { "MilkPack", "SugarPack", "FlourPack", "VanillaPack", "IceCreamBox", "BakingPack", "Egg1", "Egg2", "BBowl1", "SaltPack" };

	[Fact]
	public void IngredientsGoBackWhenLetGoOutsideAndAllTenPouredEndTheStep () {
		Lines ("load ingredients", "run 0.1");
		// Shelf spot and draw order are kept to prove that a drop at (2, -2) restores both.
		Vector3 shelf = At ("SugarPack").position;
		int order = Sprite ("SugarPack").SortingOrder;
		Lines ("drag SugarPack 2 -2");
		Near (shelf.x, shelf.y, At ("SugarPack").position);
		Assert.Equal (order, Sprite ("SugarPack").SortingOrder);
		Near (3.43f, 1.28f, At ("Arrow").position);
		Assert.Equal (1, Sprite ("Arrow").color.a);
		// Pressing an item hides the cursor while it is held; it shows again once the step is
		// done.
		GameObject.Find ("MilkPack").SendMessage ("OnMouseDown");
		Assert.False (Cursor.visible);

		foreach (string item in Items)
			Lines ("drag " + item + " -0.5 0.2");
		Assert.True (Cursor.visible);
		Assert.Equal (0, Sprite ("Arrow").color.a);
		// The last item loses its collider, so a click reports no enabled collider instead of
		// reaching it.
		Assert.Null (GameObject.Find ("SaltPack").GetComponent<Collider> ());
		Assert.Contains ("no enabled collider", Lines ("click SaltPack"));
		Lines ("run 2.5");
		foreach (string item in Items)
			Assert.Equal (0, Sprite (item).color.a);
		Assert.Equal (0, Sprite ("Butter3").color.a);
		Assert.Equal (0, Sprite ("BBowl2").color.a);
		Assert.True (GameObject.Find ("Task").GetComponent<ParticleSystem> ().isPlaying);
		Near (3.8f, 1.044131f, At ("NextBtn").position);
	}

	[Fact]
	public void PouringFillsThreePansTwoSpoonfulsEachThenShowsNext () {
		// Touching a pan with an empty spoon adds no cake height.
		Lines ("load pouring", "run 0.1", "touch Spn CakeBowl1 0.5");
		Assert.Equal (0, At ("Cake1").localScale.y);
		// Filling from Bowl1 shows the spoon's Layer, swaps the hint arrows and lowers FinalMixing
		// to 0.84.
		Lines ("touch Spn Bowl1 0.3", "run 0.3");
		Assert.True (Sprite ("Layer").color.a >= 1);
		Assert.Equal (0, Sprite ("Arrow").color.a);
		Assert.Equal (1, Sprite ("Arrow2").color.a);
		Assert.Equal (0.84f, At ("FinalMixing").localScale.y, 3);
		// One pour raises Cake1 by 0.5 and empties the spoon's Layer; the spoon then rests at
		// (3.38, 0.91) until dragged.
		Lines ("drag Spoon 0 0.3", "touch Spn CakeBowl1 3");
		Assert.Equal (0.5f, At ("Cake1").localScale.y);
		Assert.Equal (0, Sprite ("Layer").color.a);
		Near (3.38f, 0.9111406f, At ("Spoon").position);
		Lines ("drag Spoon 1 1");
		Near (1, 1, At ("Spoon").position);

		Lines ("touch Spn Bowl1 0.3", "touch Spn CakeBowl1 3");
		Assert.Equal (1, At ("Cake1").localScale.y);
		Near (10, 10, At ("Arrow1").position);
		// A full pan takes no more: Cake1 stays at 1 after this extra pour.
		Lines ("touch Spn Bowl1 0.3", "touch Spn CakeBowl1 3");
		Assert.Equal (1, At ("Cake1").localScale.y);
		// CakeBowl2 gets two pours and CakeBowl3 one, each followed by a refill, so the spoon
		// stays usable until the sixth pour below.
		foreach (string pan in new [] { "CakeBowl2", "CakeBowl2", "CakeBowl3" })
			Lines ("touch Spn " + pan + " 3", "touch Spn Bowl1 0.3");
		Assert.True (GameObject.Find ("Spoon").GetComponent<BoxCollider> ().enabled);
		Lines ("touch Spn CakeBowl3 3");
		// The sixth pour disables the spoon's collider, removes DragSpoon and parks it at x 6.87.
		Assert.False (GameObject.Find ("Spoon").GetComponent<BoxCollider> ().enabled);
		Assert.Null (GameObject.Find ("Spoon").GetComponent<DragSpoon> ());
		Near (6.87f, 0.9111406f, At ("Spoon").position);
		Lines ("run 1.5");
		Near (3.8f, 1.044131f, At ("NextBtn").position);
	}

	[Fact]
	public void ToppingsAreTappableOnlyAfterLandingAndThreeCreamsShowNext () {
		Lines ("set CakeSelect 1", "load decoration1", "run 1");
		Assert.True (GameObject.Find ("Mover").GetComponent<tk2dSpriteAnimator> ().Playing);
		// Wheels turn while Mover animates, and a nonzero angle shows the conveyor running.
		Assert.NotEqual (0, At ("Wheel6").eulerAngles.z);
		Lines ("click Caraml1", "run 5");
		float wheel = At ("Wheel6").eulerAngles.z;
		// An unchanged wheel angle across another second shows the conveyor has stopped.
		Lines ("run 1");
		Assert.Equal (wheel, At ("Wheel6").eulerAngles.z);
		Assert.False (GameObject.Find ("FirstP").GetComponent<ParticleSystem> ().isPlaying);
		Assert.False (GameObject.Find ("Mover").GetComponent<tk2dSpriteAnimator> ().Playing);
		Near (2.22f, -1.12f, At ("Cakes").position);
		Assert.Equal ("Yollow1", Sprite ("Cake1").CurrentSpriteName);
		Lines ("click Caraml1", "click Caraml2", "click Caraml3");
		Assert.Equal (1, At ("Caraml1").localScale.x);
		Assert.True (GameObject.Find ("ThirdP").GetComponent<ParticleSystem> ().isPlaying);
		Lines ("run 3.2");
		Assert.True (Sprite ("Cream3").color.a > 1);
		CelebratesOnceThenNextLoads ("run 1.3", "LoadLevel 7");
	}

	[Fact]
	public void CandyMachinesDropThreeCandiesOnTheCakesThenShowNext () {
		// Clicking a machine at 0.5 s, before the cakes arrive, drops nothing.
		Lines ("set CakeSelect 4", "load decoration3", "run 0.5", "click CandyMachine1");
		Assert.Equal (0, At ("Candy1").localScale.x);
		Lines ("run 1.5", "click CandyMachine1", "click CandyMachine2", "run 1.1");
		Assert.Equal ("Belt31", Sprite ("Belt2").CurrentSpriteName);
		// Candy1 lands offset from the cakes' resting spot by about (0.073, -0.155).
		Near (2.18f + 0.0732348f, -1.12f - 0.1553581f, At ("Candy1").position);
		Assert.Equal (1, At ("Candy2").localScale.y);
		// After two candies NextBtn is still off screen at x 8; the third brings the celebration.
		Near (8, 1.044131f, At ("NextBtn").position);
		Lines ("click CandyMachine3", "run 0.1");
		CelebratesOnceThenNextLoads ("run 1", "LoadLevel 9");
	}

	// Task's particles and one Front sound, and no second round on later frames; NextBtn then
	// slides in and loads the given level.
	static void CelebratesOnceThenNextLoads (string run, string load) {
		ParticleSystem task = GameObject.Find ("Task").GetComponent<ParticleSystem> ();
		int fronts = 0;
		for (int i = 1; i <= 4; i++)
			fronts += GameObject.Find ("Front" + i).GetComponent<AudioSource> ().played ? 1 : 0;
		Assert.True (task.isPlaying);
		Assert.Equal (1, fronts);
		// Stopping the particles by hand and running on shows the step does not restart them.
		task.Stop ();
		Lines ("run 0.1");
		Assert.False (task.isPlaying);
		// A single iTween on NextBtn means its slide-in was started once.
		Assert.Single (GameObject.Find ("NextBtn").GetComponents<iTween> ());
		Lines (run);
		Near (3.8f, 1.044131f, At ("NextBtn").position);
		Application.asked.Clear ();
		Lines ("click NextBtn");
		Assert.Equal (new [] { load }, Application.asked);
	}
}
