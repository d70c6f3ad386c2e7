/*
 * Checks the garage scene: stepping through the buses and their prices, buying with enough or too
 * little cash, selecting by mode, the video reward, the store's unlock-all purchase, and the back
 * and setting buttons. Each test starts a scene with chosen preferences, feeds it command lines,
 * then reads visibility, texts, preferences and printed output.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
	[Fact]
	public void TheArrowsWalkThroughTheBuses ()
	{
		Play.Start ("BusSelection");
		Play.Hidden ("LeftArrow", "Locked", "Buy");

		Play.Run ("click BusSelection RightButtonClicked");
		Play.Showing ("Bus6", "busInfo6", "Locked", "Buy", "LeftArrow");
		Play.Hidden ("Bus5", "busInfo5");
		Assert.Equal ("2000XP", Play.Get<Text> ("BusPrice").text);

		// Two more steps reach Bus8, the last, so the right arrow hides.
		Play.Run ("click BusSelection RightButtonClicked", "click BusSelection RightButtonClicked");
		Play.Showing ("Bus8", "busInfo8");
		Play.Hidden ("RightArrow", "Bus7");
		Play.Run ("click BusSelection LeftButtonClicked");
		Play.Showing ("Bus7", "RightArrow");
		Assert.Equal ("4000XP", Play.Get<Text> ("BusPrice").text);
	}

	[Fact]
	public void EnoughCashBuysTheBus ()
	{
		// Exactly the price: 2000 buys the second bus and leaves 0.
		Play.Start ("BusSelection", ("UserCash", 2000));
		Play.Run ("click BusSelection RightButtonClicked", "click BusSelection BuyButtonClicked");
		Play.Showing ("BuyDialog");

		Play.Run ("click BusSelection YesButtonClickedBuyDialog");

		Play.Hidden ("BuyDialog");
		Assert.Equal (1, PlayerPrefs.GetInt ("Bus2Status"));
		Assert.Equal (0, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("0", Play.Get<Text> ("Cash").text);
	}

	[Fact]
	public void TooLittleCashShowsNotEnoughCashUntilOk ()
	{
		// One short of 2000: no purchase, and the arrows and buy controls hide until Ok.
		Play.Start ("BusSelection", ("UserCash", 1999));
		Play.Run ("click BusSelection RightButtonClicked", "click BusSelection BuyButtonClicked");
		Play.Showing ("NotEnoughCashDialog");
		Play.Hidden ("BuyDialog", "Buy", "Locked", "LeftArrow", "RightArrow");

		Play.Run ("click BusSelection OkButtonNotEnoughCash");

		Play.Hidden ("NotEnoughCashDialog");
		Play.Showing ("Buy", "Locked", "LeftArrow", "RightArrow");
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus2Status"));
	}

	[Fact]
	public void SelectingAnUnlockedBusGoesOnByMode ()
	{
		// ModeSelection 0 and 1 lead to LevelSelection and 2 back to MainMenu; Bus3Status 1
		// unlocks the third bus, which two right clicks reach.
		string[] next = { "LevelSelection", "LevelSelection", "MainMenu" };
		for (int mode = 0; mode < next.Length; mode++) {
			Play.Start ("BusSelection", ("ModeSelection", mode), ("Bus3Status", 1));
			Play.Run ("click BusSelection RightButtonClicked", "click BusSelection RightButtonClicked", "click BusSelection SelectButtonClicked");
			Assert.Equal (3, PlayerPrefs.GetInt ("SelectedBus"));
			Assert.Equal (next [mode], Play.Scene);
		}
	}

	[Fact]
	public void SelectingALockedBusStartsThePurchase ()
	{
		Play.Start ("BusSelection", ("UserCash", 5000));
		// The second bus is locked here, so selecting it opens the buy dialog and neither loads a
		// scene nor sets SelectedBus.
		Play.Run ("click BusSelection RightButtonClicked", "click BusSelection SelectButtonClicked");
		Play.Showing ("BuyDialog");
		Assert.Equal ("BusSelection", Play.Scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedBus"));
	}

	[Fact]
	public void AVideoPaysFiveHundred ()
	{
		Play.Start ("MainMenu");
		// The click loads the garage at its frame's end; the one-frame wait lets the garage's
		// scripts wake before Video is checked.
		Play.Run ("click MainMenu GarageButton", "wait 0.1");
		Play.Showing ("Video");

		Play.Run ("click BusSelection VideoButtonClicked");

		Assert.Equal (500, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("500", Play.Get<Text> ("Cash").text);
		Assert.Contains ("video ad shown", Play.Said ());
	}

	[Fact]
	public void OnlyAPaidPurchaseUnlocksEveryBus ()
	{
		// A fresh launch: no garage opened before this one listens to the store.
		StoreEvents.OnItemPurchased = delegate { };
		Play.Start ("BusSelection");
		// BuyItem never records a purchase, so this click leaves Bus2Status at 0.
		Play.Run ("click BusSelection RightButtonClicked", "click BusSelection unlockAllButtonClicked");
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus2Status"));
		Play.Showing ("Unlockall", "Locked");
		try {
			// A positive balance raises OnItemPurchased, which the open garage answers at once.
			StoreInventory.RecordPurchase (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID, 1);
			Play.Hidden ("Unlockall", "Locked", "Buy");
			for (int bus = 2; bus <= 4; bus++)
				Assert.Equal (1, PlayerPrefs.GetInt ("Bus" + bus + "Status"));

			// Reopening the garage with the balance still 1 keeps every bus unlocked and the
			// unlock-all button hidden.
			Play.Start ("BusSelection");
			Assert.Equal (1, PlayerPrefs.GetInt ("Bus4Status"));
			Play.Hidden ("Unlockall");
		} finally {
			// Back to 0 so later tests see no purchase.
			StoreInventory.RecordPurchase (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID, 0);
		}
	}

	[Fact]
	public void BackAndSettingButtonsLoadTheirScenes ()
	{
		(string scene, string click, string next, bool ad)[] moves = {
			("MainMenu", "click MainMenu BackButtonSetting", "BusSelection", false),
			("BusSelection", "click BusSelection BackButtonClicked", "MainMenu", true),
			("BusSelection", "click BusSelection BackButtonSetting", "MainMenu", false),
			("LevelSelection", "click LevelSelection BackButtonClicked", "BusSelection", true),
			("LevelSelection", "click LevelSelection BackButtonSetting", "LevelSelection", false),
		};
		foreach ((string scene, string click, string next, bool ad) in moves) {
			Play.Start (scene);
			// Found in the old scene; once the next scene loads it counts as destroyed, so the
			// bool check below is false.
			GameObject before = GameObject.Find ("buttonclick");
			Play.Run (click);
			Assert.False (before, click);
			Assert.Equal (next, Play.Scene);
			// Back buttons show an interstitial, setting buttons do not.
			Assert.Equal (ad, Play.Said ().Contains ("interstitial ad shown"));
		}
		Play.Start ("BusSelection");
		Play.Run ("click BusSelection SettingButtonClicked");
		Play.Hidden ("BusSelection");
	}
}
