/*
 * Checks the main menu: mode buttons store ModeSelection and open bus selection, and Play opens
 * level selection. The rate prompt follows an opening count kept in PlayerPrefs. Escape leads to
 * the exit dialog and its buttons, with URLs, quitting and ads read back from captured console
 * output.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ModesAreStoredAndPlayOpensLevelSelection ()
	{
		string[] buttons = { "FreeMode", "CareerMode", "GarageButton" };
		// Each pass restarts with cleared prefs, and the button's index is the stored
		// ModeSelection, so GarageButton stores 2.
		for (int mode = 0; mode < buttons.Length; mode++) {
			Play.Start ("MainMenu");
			Play.Run ("click MainMenu " + buttons [mode]);
			Assert.Equal (mode, PlayerPrefs.GetInt ("ModeSelection"));
			Assert.Equal ("BusSelection", Play.Scene);
		}
		Play.Start ("MainMenu");
		Play.Run ("click MainMenu PlayButtonClicked");
		Assert.Equal ("LevelSelection", Play.Scene);
	}

	[Fact]
	public void TheRatePromptComesEveryThirdOpeningUntilRated ()
	{
		Play.Start ("MainMenu");
		List<int> prompts = new List<int> ();
		// Only the first opening uses Start, and later ones reload with Program.Load so
		// PlayerPrefs persist. Later at opening 3 defers the prompt, Like at opening 6 sets
		// AlreadyRated and opens the store page, and openings 7 to 9 show none.
		for (int opening = 1; opening <= 9; opening++) {
			if (opening > 1)
				Program.Load ("MainMenu");
			if (!GameObject.Find ("RateUsDialog"))
				continue;
			prompts.Add (opening);
			Play.Hidden ("MainMenuButtons");
			Play.Run (opening == 3 ? "click MainMenu LaterButtonClicked" : "click MainMenu LikeButtonClicked");
			Play.Hidden ("RateUsDialog");
			Play.Showing ("MainMenuButtons");
		}
		Assert.Equal (new[] { 3, 6 }, prompts);
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.Contains ("OpenURL: market://details", Play.Said ());
	}

	[Fact]
	public void EscapeShowsAnAdAndTheExitDialog ()
	{
		Play.Start ("MainMenu");
		Play.Run ("key Escape");
		Play.Showing ("ExitDialog");
		Play.Hidden ("MainMenuButtons");
		Assert.Contains ("ad shown", Play.Said ());

		Play.Run ("click MainMenu NoButtonClicked");
		Play.Hidden ("ExitDialog");
		// Output was last read after the Escape press, so the text read next holds all three
		// clicks.
		Play.Run ("click MainMenu QuitButtonClicked", "click MainMenu YesButtonClicked", "click MainMenu MoreAppsButtonClicked");
		string said = Play.Said ();
		Assert.Contains ("Application.Quit", said);
		Assert.Contains ("OpenURL: market://search", said);
	}
}
