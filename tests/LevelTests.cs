using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TheClickedLevelLoadsWithItsLocksOff ()
	{
		Play.Start ("LevelSelection", ("ModeSelection", 1), ("totalLevels1", 3));
		Play.Hidden ("Lock1", "Lock2", "Lock3");
		Play.Showing ("Lock4", "Lock10");
		Image loading = Play.Get<Image> ("Loading");
		Assert.False (loading.enabled);

		Play.Run ("click LevelSelection LevelButtonClicked 0");

		Assert.True (loading.enabled);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel1"));
		Assert.Equal ("Level1", Play.Scene);
	}

	[Fact]
	public void NextGoesOnFromTheLevelJustPlayed ()
	{
		Play.Start ("Level2", ("ModeSelection", 1), ("CurrentLevel1", 2), ("totalLevels1", 2));
		Play.CompleteLevel ();

		Play.Run ("click GameCompleteDialog NextButtonClicked");

		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel1"));
		Assert.Equal ("Level3", Play.Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void InFreeModeTheOtherSpotWaitsForTheBus ()
	{
		Play.Start ("Level1", ("ModeSelection", 0));
		Play.Run ("click ObjectiveDialog OkButtonClicked", "enter PickUp1 Bus");
		Play.Hidden ("PickUp2");

		Play.Deliver (1);
		Play.Run ("wait 1");

		Play.Showing ("PickUp2Marker", "PickUp2Passenger1");
		Play.Hidden ("DropOff2", "GameCompleteDialog");
		Play.Deliver (2);
		Play.Showing ("GameCompleteDialog");
	}
}
