/*
 * Drives the level-selection scene and the bus levels through the Play helper and checks what each
 * scene shows and stores. Every test starts from cleared PlayerPrefs seeded with a few ints. It
 * then runs text commands such as clicks, trigger entries, waits and a speed setting. Finally it
 * asserts on active objects, PlayerPrefs, Time.timeScale, the loaded scene and captured console
 * text. The tests pair each ModeSelection value with the PlayerPrefs keys carrying that digit,
 * such as totalLevels1 in career mode and totalLevels0 in free mode.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TheClickedLevelLoadsWithItsLocksOff ()
	{
		// With totalLevels1 at 3 in mode 1, the first three locks are expected gone and later ones
		// such as Lock4 and Lock10 still in place.
		Play.Start ("LevelSelection", ("ModeSelection", 1), ("totalLevels1", 3));
		Play.Hidden ("Lock1", "Lock2", "Lock3");
		Play.Showing ("Lock4", "Lock10");
		Image loading = Play.Get<Image> ("Loading");
		Assert.False (loading.enabled);

		// Button index 0 stands for level 1, so the click stores CurrentLevel1 as 1, enables the
		// loading image and loads Level1.
		Play.Run ("click LevelSelection LevelButtonClicked 0");

		Assert.True (loading.enabled);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel1"));
		Assert.Equal ("Level1", Play.Scene);
	}

	[Fact]
	public void NextGoesOnFromTheLevelJustPlayed ()
	{
		Play.Start ("Level2", ("ModeSelection", 1), ("CurrentLevel1", 2), ("totalLevels1", 2));
		// Completing a level freezes time, so Next must restore timeScale to 1 as well as advance
		// CurrentLevel1 from 2 to 3 and load Level3.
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
		// In free mode, entering the first pick-up hides the second spot until that delivery is
		// done.
		Play.Run ("click ObjectiveDialog OkButtonClicked", "enter PickUp1 Bus");
		Play.Hidden ("PickUp2");

		Play.Deliver (1);
		// One extra second lets the second spot reappear, while its drop-off stays hidden until
		// its own pick-up and the complete dialog waits for the second delivery.
		Play.Run ("wait 1");

		Play.Showing ("PickUp2Marker", "PickUp2Passenger1");
		Play.Hidden ("DropOff2", "GameCompleteDialog");
		Play.Deliver (2);
		Play.Showing ("GameCompleteDialog");
	}

	[Fact]
	public void FreeModeOpensEverySpotAndRunsTheTimer ()
	{
		Play.Start ("Level1", ("ModeSelection", 0));
		// Before the objective is acknowledged, free mode already shows both pick-ups and the
		// timebar while the driving buttons stay hidden.
		Play.Showing ("PickUp1", "PickUp2", "Timebar", "ObjectiveDialog");
		Play.Hidden ("LeftButton", "GameCompleteDialog", "GameFailDialog", "PauseDialog");

		Play.Run ("click ObjectiveDialog OkButtonClicked", "wait 1");

		// With no SteeringControls pref, the left and right buttons are expected instead of the
		// wheel.
		Play.Hidden ("ObjectiveDialog", "SteeringWheel");
		Play.Showing ("LeftButton", "RightButton");
		// A value under 89 after a one-second wait shows the countdown already running in free
		// mode.
		Assert.True (Object.FindObjectOfType<GameplayScript> ().currentTime < 89);
	}

	[Fact]
	public void CareerModeHoldsTheTimerUntilThePickUp ()
	{
		Play.Start ("Level1", ("ModeSelection", 1));
		Play.Run ("click ObjectiveDialog OkButtonClicked", "wait 1");
		Play.Showing ("PickUp1");
		Play.Hidden ("PickUp2", "Timebar");
		GameplayScript gameplay = Object.FindObjectOfType<GameplayScript> ();
		// Career mode keeps the timer at its 90-second start until a passenger boards.
		Assert.Equal (90, gameplay.currentTime);

		// Passenger 1 reaching PickUp1End ends the pick-up, so the one-second wait must lower the
		// timer.
		Play.Run ("enter PickUp1 Bus", "enter PickUp1End PickUp1Passenger1", "wait 1");

		Assert.True (gameplay.currentTime < 90);
	}

	[Fact]
	public void TheSettingsPickButtonsVolumeMeterAndQuality ()
	{
		// Each setting maps to one visible effect: steering 3 means tilt with no on-screen
		// controls, music 2 silences GPSound, metrics 1 picks the mph1 meter sprite and graphics 3
		// selects quality level 5.
		Play.Start ("Level1", ("SteeringControls", 3), ("MusicControl", 2), ("MatricsControl", 1), ("GraphicsControls", 3));
		Play.Run ("click ObjectiveDialog OkButtonClicked");

		Play.Hidden ("LeftButton", "RightButton", "SteeringWheel");
		Assert.True (EVP.VehicleStandardInput.istilt);
		Assert.Equal (0, Play.Get<AudioSource> ("GPSound").volume);
		Assert.Equal ("mph1", Play.Get<Image> ("Meter").sprite.name);
		Assert.Equal (5, QualitySettings.GetQualityLevel ());
	}

	[Fact]
	public void TheTimeTextPadsSecondsAndTheSpeedIsPositive ()
	{
		Play.Start ("Level1", ("ModeSelection", 0));
		// Counting down from 90, 24.5 seconds leave 65.5, shown as 1 : 05 with the seconds padded
		// to two digits, and the speed of -10.5 is expected to display as the positive 31.
		Play.Run ("set BusSpeed -10.5", "click ObjectiveDialog OkButtonClicked", "wait 24.5");

		Assert.Equal ("1 : 05", Play.Get<Text> ("TimeText").text);
		Assert.Equal ("31", Play.Get<Text> ("Speed").text);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel ()
	{
		Play.Start ("Level1", ("ModeSelection", 0));
		// Waiting 91 seconds passes the 90-second limit, so failure freezes time, swaps the
		// gameplay sound for the fail sound and prints the interstitial message.
		Play.Run ("click ObjectiveDialog OkButtonClicked", "wait 91");

		Play.Showing ("GameFailDialog");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Play.Get<AudioSource> ("LevelFailsound").isPlaying);
		Assert.False (Play.Get<AudioSource> ("GPSound").isPlaying);
		Assert.Contains ("interstitial ad shown", Play.Said ());
	}

	[Fact]
	public void PauseStopsTimeWithAnAdOnEveryOtherPress ()
	{
		Play.Start ("Level1");
		// The first pause press stores AdCallNo 1 and shows an ad.
		Play.Run ("click ObjectiveDialog OkButtonClicked", "click Gameplay pausebuttonclicked");

		Assert.Equal (0, Time.timeScale);
		Play.Showing ("PauseDialog");
		Assert.Equal (1, PlayerPrefs.GetInt ("AdCallNo"));
		Assert.Contains ("ad shown", Play.Said ());
		// The previous Said call cleared the captured output, so the next checks see only the
		// second press, which stores AdCallNo 2 without an ad.
		Play.Run ("click Gameplay pausebuttonclicked", "wait 2");
		Assert.Equal (2, PlayerPrefs.GetInt ("AdCallNo"));
		Assert.DoesNotContain ("ad shown", Play.Said ());
	}

	[Fact]
	public void AtAPickUpTheBusParksUntilAPassengerIsAboard ()
	{
		Play.Start ("Level1", ("ModeSelection", 1));
		Play.Run ("click ObjectiveDialog OkButtonClicked", "enter PickUp1 Bus");

		// On entering the pick-up, the bus is placed at x -20, z 30 and made kinematic, the
		// parking camera replaces the main one, and passenger 3 starts walking along its spline.
		GameObject bus = GameObject.Find ("Bus");
		Assert.Equal (-20, bus.transform.position.x);
		Assert.Equal (30, bus.transform.position.z);
		Assert.True (bus.GetComponent<Rigidbody> ().isKinematic);
		Play.Showing ("ParkingCamera");
		Play.Hidden ("MainCamera", "PickUp1Marker");
		Assert.True (Play.Get<SWS.splineMove> ("PickUp1Passenger3").enabled);
		Assert.True (Play.Get<Animator> ("PickUp1Passenger3").GetBool ("walk"));

		// Passenger 1 reaching the end trigger releases the bus, restores the main camera, opens
		// DropOff1 and sets the static timer flag.
		Play.Run ("enter PickUp1End PickUp1Passenger1");

		Play.Showing ("MainCamera", "Timebar", "DropOff1");
		Play.Hidden ("ParkingCamera", "PickUp1", "DropOff1Passenger1");
		Assert.False (bus.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (GameplayScript.istimestart);
	}

	[Fact]
	public void AtTheDropOffThePassengersLeaveAfterASecondAndAHalf ()
	{
		Play.Start ("Level1", ("ModeSelection", 1));
		Play.Run ("click ObjectiveDialog OkButtonClicked", "enter PickUp1 Bus", "enter PickUp1End PickUp1Passenger1", "wait 5");
		// At 1.3 seconds into the drop-off, the bus sits at x 40 and the passenger is still
		// hidden, and by 1.6 seconds the passenger walks, which is why Deliver waits 1.6.
		Play.Run ("enter DropOff1 Bus", "wait 1.3");

		Assert.Equal (40, GameObject.Find ("Bus").transform.position.x);
		Play.Showing ("ParkingCamera");
		Play.Hidden ("DropOff1Passenger1");
		Play.Run ("wait 0.3");
		Assert.True (Play.Get<SWS.splineMove> ("DropOff1Passenger1").enabled);
		Assert.True (Play.Get<Animator> ("DropOff1Passenger1").GetBool ("walk"));

		// Once the passenger reaches DropOff1End, the next pick-up opens, the timebar hides and
		// the timer resets to 90.
		Play.Run ("enter DropOff1End DropOff1Passenger1");

		Play.Showing ("PickUp2", "MainCamera");
		Play.Hidden ("DropOff1", "Timebar", "GameCompleteDialog");
		Assert.Equal (90, Object.FindObjectOfType<GameplayScript> ().currentTime);
	}

	[Fact]
	public void TheLastDropOffPaysAndUnlocksTheNextLevel ()
	{
		Play.Start ("Level1", ("ModeSelection", 1), ("UserCash", 100));
		Play.CompleteLevel ();

		// Starting from 100 cash, the level-1 reward of 1000 gives 1100, and clearing the highest
		// unlocked level raises totalLevels1 to 2.
		Assert.Equal (1100, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("1000", Play.Get<Text> ("RewardText").text);
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels1"));
		Play.Showing ("GameCompleteDialog");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Play.Get<AudioSource> ("LevelCompleteSound").isPlaying);
		Assert.Contains ("interstitial ad shown", Play.Said ());
	}

	[Fact]
	public void ClearingAnEarlierLevelUnlocksNothing ()
	{
		// Replaying level 1 with three levels unlocked leaves totalLevels1 at 3 but still pays the
		// 1000 reward onto zero cash.
		Play.Start ("Level1", ("ModeSelection", 1), ("CurrentLevel1", 1), ("totalLevels1", 3));
		Play.CompleteLevel ();
		Assert.Equal (3, PlayerPrefs.GetInt ("totalLevels1"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("UserCash"));
	}

	[Fact]
	public void PastLevelTwentyNextGoesToTheMainMenu ()
	{
		// Level 20 pays 20000 and raises totalLevels0 to 21, but Next then loads MainMenu rather
		// than a further level.
		Play.Start ("Level20", ("ModeSelection", 0), ("CurrentLevel0", 20), ("totalLevels0", 20));
		Play.CompleteLevel ();
		Assert.Equal ("20000", Play.Get<Text> ("RewardText").text);
		Assert.Equal (20000, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (21, PlayerPrefs.GetInt ("totalLevels0"));

		Play.Run ("click GameCompleteDialog NextButtonClicked");

		Assert.Equal ("MainMenu", Play.Scene);
	}

	[Fact]
	public void RestartReloadsTheLevelAndHomeGoesToTheMainMenu ()
	{
		Play.Start ("Level4", ("ModeSelection", 0));
		Play.Run ("click ObjectiveDialog OkButtonClicked", "wait 91");
		// The old Gameplay object is kept so the reload can be checked: after Restart it compares
		// false as a destroyed Unity object.
		GameObject before = GameObject.Find ("Gameplay");
		Play.Run ("click GameFailDialog RestartButtonClicked");
		Assert.False (before);
		Assert.Equal ("Level4", Play.Scene);
		Assert.Equal (1, Time.timeScale);

		Play.Run ("click ObjectiveDialog OkButtonClicked", "wait 91");
		// Said is called only to discard earlier output, so the later check sees just the ad
		// printed by Home.
		Play.Said ();
		Play.Run ("click GameFailDialog HomeButtonClicked");
		Assert.Equal ("MainMenu", Play.Scene);
		Assert.Contains ("ad shown", Play.Said ());

		Play.Start ("Level1", ("ModeSelection", 1));
		Play.CompleteLevel ();
		// Discarding output again means the last check sees only the interstitial printed when
		// Home leaves the complete dialog.
		Play.Said ();
		Play.Run ("click GameCompleteDialog HomeButtonClicked");
		Assert.Equal ("MainMenu", Play.Scene);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("interstitial ad shown", Play.Said ());
	}
}
