/*
 * Drives the menu scene. The first load, with b_IsFirstTime false, plays the logo and then drops
 * MainMenu from y 8 to 0 with its buttons, while any later load skips the logo. It also covers the
 * Play and Rate buttons and the Escape exit dialog.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests {

	[Fact]
	public void FirstLoadPlaysTheLogoThenLaterLoadsGoStraightToTheMenu () {
		Lines ("set b_IsFirstTime false", "load menu", "run 0.7");
		// The flag flips to true during the first load, which is why the load further down starts
		// with MainMenu already at 0 and Kids unscaled.
		Assert.True (GameManager.Instance.b_IsFirstTime);
		// At 0.7 s Kids has finished growing, Fun is mid-scale and Studio has not started, so the
		// logo parts scale in one after another.
		Assert.Equal (1, At ("Kids").localScale.x);
		Assert.True (At ("Fun").localScale.x < 1);
		Assert.Equal (0, At ("Studio").localScale.x);
		Lines ("run 1");
		Assert.True (GameObject.Find ("HatAnim").GetComponent<tk2dSpriteAnimator> ().Playing);
		Near (0, 8, At ("MainMenu").position);
		Lines ("run 5");
		Near (0, 0, At ("MainMenu").position);
		Near (-2.263481f, 0.9655753f, At ("Title").position);
		Near (-3.379542f, -2.076593f, At ("PlayBtn").position);
		Near (-1.77f, -2.076593f, At ("RateBtn").position);

		Lines ("load menu", "run 0.1");
		Near (0, 0, At ("MainMenu").position);
		Assert.Equal (0, At ("Kids").localScale.x);
		Lines ("run 3");
		Near (-3.379542f, -2.076593f, At ("PlayBtn").position);
		Assert.Equal (0, At ("Kids").localScale.x);
	}

	[Fact]
	public void PlayLoadsTheFirstLevelAndRateAsksForARating () {
		Lines ("set b_IsFirstTime true", "load menu", "run 3");
		Application.asked.Clear ();
		Assert.Contains ("TsAdsManager.RateUs", Lines ("click PlayBtn", "click RateBtn"));
		Assert.Equal (new [] { "LoadLevel 1" }, Application.asked);
	}

	[Fact]
	public void EscapeOpensTheExitDialogNoClosesItAndYesQuits () {
		Lines ("load menu", "run 0.1");
		// Clears requests made while loading so the later empty check sees only what No did.
		Application.asked.Clear ();
		Lines ("key Escape 0.2", "run 0.4");
		Near (0, 0, At ("ExitDialog").position);
		Assert.True (GameManager.Instance.b_ExitDialogEnable);
		Lines ("click NoBtn", "run 0.4");
		Near (10, 0, At ("ExitDialog").position);
		Assert.False (GameManager.Instance.b_ExitDialogEnable);
		// Closing with No asks the application for nothing; only Yes records Quit.
		Assert.Empty (Application.asked);
		Lines ("click YesBtn");
		Assert.Equal (new [] { "Quit" }, Application.asked);
	}
}
