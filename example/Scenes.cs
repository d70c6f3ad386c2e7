/*
 * Fills Host's build list once and builds each scene's objects in code when the host loads it.
 * Register adds the menus and twenty levels that share one builder, plus a "Taxi Game" prefab and
 * two sprites for Resources.Load. Each builder creates its objects through Make, which can leave
 * one inactive, and wires the scripts' fields to them. Spot builds the hidden pick-up and drop-off
 * places, which a level links in pairs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code in Unity's place: only the objects that the scripts look up
/// by name or that their fields are wired to.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		if (Host.Scenes.Count > 0)
			return;
		// List order gives the indices LoadLevel uses: MainMenu 0, BusSelection 1, LevelSelection
		// 2, and Level1 3 through Level20 22.
		Host.Scenes.Add (("MainMenu", MainMenu));
		Host.Scenes.Add (("BusSelection", BusSelection));
		Host.Scenes.Add (("LevelSelection", LevelSelection));
		for (int i = 1; i <= 20; i++)
			Host.Scenes.Add (("Level" + i, Level));

		// Built as a normal object, then AddResource takes it and its children out of the scene,
		// so Find and the frame loop never see it.
		GameObject taxiGame = Make ("Taxi Game");
		Make<Text> ("Speed", taxiGame);
		Make<Image> ("Meter", taxiGame);
		Host.AddResource ("Taxi Game", taxiGame);
		Host.AddResource ("mph1", new Sprite { name = "mph1" });
		Host.AddResource ("kmh1", new Sprite { name = "kmh1" });
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject (name, parent == null ? null : parent.transform);
		// An inactive object is skipped by Find and FindObjectsOfType, and so by the frame's
		// Awake, Start and Update passes.
		made.SetActive (active);
		return made;
	}

	static T Make<T> (string name, GameObject parent = null) where T : Component, new()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Every scene builder calls this first, so each scene holds a "buttonclick" sound and an "Ads"
	/// object.
	/// </summary>
	static void Common ()
	{
		Make<AudioSource> ("buttonclick");
		Make<GoogleMobileAdsDemoScript> ("Ads");
	}

	static void MainMenu ()
	{
		Common ();
		MainMenuScriptNew menu = Make<MainMenuScriptNew> ("MainMenu");
		menu.MainMenuButtons = Make ("MainMenuButtons");
		menu.RateUsDialog = Make ("RateUsDialog");
		menu.ExitDialog = Make ("ExitDialog");
	}

	static void BusSelection ()
	{
		Common ();
		// The garage widgets sit under the panel, so hiding the panel hides them; the four bus
		// models are roots outside it.
		GameObject panel = Make ("BusSelection");
		BusSelectionScriptNew garage = panel.AddComponent<BusSelectionScriptNew> ();
		garage.cashText = Make<Text> ("Cash", panel);
		garage.BuyButton = Make ("Buy", panel, false);
		garage.Locked = Make ("Locked", panel, false);
		garage.BusPriceText = Make<Text> ("BusPrice", panel);
		// The tests read 2000XP on the second bus and 4000XP on the third.
		garage.busPrices = new[] { 2000, 4000, 6000 };
		garage.BuyDialog = Make ("BuyDialog", panel, false);
		garage.NotEnoughCashDialog = Make ("NotEnoughCashDialog", panel, false);
		garage.leftButton = Make ("LeftArrow", panel);
		garage.rightButton = Make ("RightArrow", panel);
		garage.VideoButton = Make ("Video", panel, false);
		garage.Bus5 = Make ("Bus5");
		garage.Bus6 = Make ("Bus6");
		garage.Bus7 = Make ("Bus7");
		garage.Bus8 = Make ("Bus8");
		garage.busInfo5 = Make ("busInfo5", panel);
		garage.busInfo6 = Make ("busInfo6", panel);
		garage.busInfo7 = Make ("busInfo7", panel);
		garage.busInfo8 = Make ("busInfo8", panel);
		garage.unlockAll = Make ("Unlockall", panel);
	}

	static void LevelSelection ()
	{
		Common ();
		Make<LevelSelectionScript> ("LevelSelection");
		GameObject locks = Make ("Locks");
		for (int i = 1; i <= 10; i++)
			Make ("Lock" + i, locks);
		Make<Image> ("Loading").enabled = false;
	}

	/// <summary>
	/// Every level: two pick-up spots, each with its own drop-off spot.
	/// </summary>
	static void Level ()
	{
		Common ();
		GameObject bus = Make ("Bus");
		// The Collider lets the bus take part in "hit" and "enter" commands; the tag marks it as
		// the player.
		bus.tag = "Player";
		bus.transform.position = new Vector3 (0, 0.5f, 0);
		bus.AddComponent<Rigidbody> ();
		bus.AddComponent<Collider> ();
		bus.AddComponent<LeftIndicator> ();
		Make ("LeftLight", bus);
		Make ("RightLight", bus);
		GameObject mainCamera = Make ("MainCamera");
		// The parking camera starts inactive; both cameras are handed to every spot script below.
		GameObject parkingCamera = Make ("ParkingCamera", null, false);
		foreach (string sound in new[] { "GPSound", "LevelFailsound", "LevelCompleteSound", "HornSound", "IndicatorSound" })
			Make<AudioSource> (sound);
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Play ();

		GameplayScript gameplay = Make<GameplayScript> ("Gameplay");
		gameplay.GameButtons = new[] { Make ("LeftButton"), Make ("RightButton"), Make ("SteeringWheel") };
		gameplay.Timebar = Make ("Timebar", null, false);
		gameplay.TimeText = Make<Text> ("TimeText", gameplay.Timebar);
		gameplay.LevelTime = 90;
		gameplay.GameCompleteDialog = Make ("GameCompleteDialog", null, false);
		gameplay.GameCompleteDialog.AddComponent<GameCompleteScript> ();
		gameplay.RewardText = Make<Text> ("RewardText", gameplay.GameCompleteDialog);
		gameplay.GameFailDialog = Make ("GameFailDialog", null, false);
		gameplay.GameFailDialog.AddComponent<GameFailScript> ();
		gameplay.pausedialouge = Make ("PauseDialog", null, false);
		gameplay.pausedialouge.AddComponent<PauseMenuScript> ();
		gameplay.parkingPosParent = Make ("ParkingPositions");
		// i = 1 gives PickUp1 at (-20, 0, 30) under ParkingPositions and DropOff1 at (40, 0, 60)
		// at the root; i = 2 gives (-40, 0, 30) and (80, 0, 60). Each pick-up is linked to its own
		// drop-off.
		for (int i = 1; i <= 2; i++) {
			GameObject dropOff = Spot<PassengerEndPositionFinalPosition> ("DropOff" + i, null, new Vector3 (40 * i, 0, 60), false);
			FinalPositionScript final = dropOff.AddComponent<FinalPositionScript> ();
			final.MainCamera = mainCamera;
			final.ParkingCamera = parkingCamera;
			final.Buses = new[] { bus };
			final.Characters = dropOff.transform.FindChild ("Characters").gameObject;
			GameObject pickUp = Spot<PassengerEndPosition> ("PickUp" + i, gameplay.parkingPosParent, new Vector3 (-20 * i, 0, 30), true);
			ParkingPositionScript parking = pickUp.AddComponent<ParkingPositionScript> ();
			parking.MainCamera = mainCamera;
			parking.ParkingCamera = parkingCamera;
			parking.Buses = new[] { bus };
			parking.FinalPosition = dropOff;
		}

		GameObject dashboard = Make ("Dashboard");
		dashboard.AddComponent<IndicatorScript> ();
		Make ("LeftIndi", dashboard);
		Make ("RightIndi", dashboard);
		Make ("SpotLight", dashboard);
		Text cash = Make<Text> ("Cash");
		foreach (string name in new[] { "Bump", "Bump2" }) {
			GameObject bump = Make (name);
			bump.AddComponent<Collider> ();
			bump.AddComponent<CashDeductionScript> ().cashText = cash;
		}
		Make ("CashPopUp");
		ObjectiveDialogScript objective = Make<ObjectiveDialogScript> ("ObjectiveDialog");
		objective.ObjectiveDialog = objective.gameObject;
	}

	/// <summary>
	/// A hidden spot: child 0 its marker, "Characters" with three passengers, and the end point
	/// of their walk.
	/// </summary>
	static GameObject Spot<TEnd> (string name, GameObject parent, Vector3 position, bool waiting) where TEnd : MonoBehaviour, new()
	{
		// The spot itself starts inactive, so none of its scripts wake until something activates
		// it.
		GameObject spot = Make (name, parent, false);
		spot.transform.position = position;
		spot.AddComponent<Collider> ();
		// Made first so the marker is child 0, ahead of Characters and the end point.
		Make (name + "Marker", spot);
		// Passengers show only where waiting is true, as at pick-ups.
		GameObject characters = Make ("Characters", spot, waiting);
		for (int i = 1; i <= 3; i++) {
			GameObject passenger = Make (name + "Passenger" + i, characters);
			passenger.tag = "passengers";
			passenger.AddComponent<Collider> ();
			// The walker starts switched off; each passenger, e.g. PickUp1Passenger2, is tagged
			// and has a collider for touch commands.
			passenger.AddComponent<SWS.splineMove> ().enabled = false;
			passenger.AddComponent<Animator> ();
		}
		// The walk's end point, e.g. "PickUp1End", gets a collider and the TEnd script.
		Make<Collider> (name + "End", spot).gameObject.AddComponent<TEnd> ();
		return spot;
	}
}
