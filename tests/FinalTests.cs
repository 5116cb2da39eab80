/*
 * Checks the final scene. With kid 2 and cake 3 chosen, after 1.5 s the kid, eyes and cake sprites
 * match those choices, the celebration runs and the three buttons sit in their slid-in spots. A
 * cake choice of 5 leaves the sprite as placed. Home and Replay each reset every step flag before
 * asking for level 0 or level 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class FinalTests {

	[Fact]
	public void FinalPanelShowsTheKidAndCakeCelebratesAndSlidesTheButtonsIn () {
		string output = Lines ("set kid 2", "set CakeSelect 3", "load final", "run 1.5");
		Assert.Equal ("Kid2", Sprite ("Kid").CurrentSpriteName);
		Assert.Equal ("Eye2", Sprite ("Eyes").CurrentSpriteName);
		Assert.Equal ("Cake3", Sprite ("Cake").CurrentSpriteName);
		Assert.True (GameObject.Find ("Task").GetComponent<ParticleSystem> ().isPlaying);
		// Exactly one of the five Task sounds and exactly one of the four Front sounds may have
		// played, never several.
		Assert.Single (Enumerable.Range (1, 5), i => GameObject.Find ("Task" + i).GetComponent<AudioSource> ().played);
		Assert.Single (Enumerable.Range (1, 4), i => GameObject.Find ("Front" + i).GetComponent<AudioSource> ().played);
		Assert.Contains ("ShowChartboost", output);
		Near (-3.67035f, 0.81f, At ("HomeBtn").position);
		Near (-3.67035f, -0.73f, At ("ReplayBtn").position);
		Near (-3.67035f, -2.33f, At ("RateBtn").position);
	}

	[Fact]
	public void CakeOutsideOneToFourStaysAsPlaced () {
		Lines ("set CakeSelect 5", "load final", "run 0.1");
		Assert.Equal ("Cake", Sprite ("Cake").CurrentSpriteName);
	}

	[Theory]
	[InlineData ("HomeBtn", "LoadLevel 0")]
	[InlineData ("ReplayBtn", "LoadLevel 1")]
	public void HomeAndReplayClearEveryStepFlagBeforeLoading (string button, string load) {
		Lines ("load final", "run 1.5");
		GameManager game = GameManager.Instance;
		// Every flag starts true, so the assertion after the click passes only if the click
		// cleared each of the eight.
		game.RibnRect = game.MainBowl = game.BigBowl = game.MiddleBowl = game.SmallBowl = game.BowlLayer = game.SpoonBaking1 = game.SpoonBaking2 = true;
		// Drops requests recorded while loading, so only the click's own load is compared.
		Application.asked.Clear ();
		Lines ("click " + button);
		Assert.False (game.RibnRect || game.MainBowl || game.BigBowl || game.MiddleBowl || game.SmallBowl || game.BowlLayer || game.SpoonBaking1 || game.SpoonBaking2);
		Assert.Equal (new [] { load }, Application.asked);
		Assert.Contains ("RateUs", Lines ("click RateBtn"));
	}
}
