/*
 * Runs the bus selection menu, where the player steps through four buses, buys locked ones with
 * stored cash, and picks one before moving on to the next scene. The value `currentBus` runs from
 * 1 to 4, and bus n is drawn by the `Bus` and `busInfo` objects numbered n+4. `LeftButtonClicked`
 * and `RightButtonClicked` swap the visible models and then call `BusStatus`, which reads the
 * `BusNStatus` player pref to show either the lock, buy button and price or nothing. Buying goes
 * through `BuyButtonClicked`, then one of the dialogs, then `YesButtonClickedBuyDialog`, which
 * writes the unlock and takes the cost from `UserCash`. The Soomla handlers unlock buses 2 to 4
 * when the lifetime no-ads item is owned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class BusSelectionScriptNew : MonoBehaviour {

			public Text cashText;
			public GameObject BuyButton;
			public GameObject Locked; 
			/// <summary>
			/// Prices for buses 2 to 4, read as `busPrices[busNumber - 2]`, so bus 2 uses element 0
			/// and bus 1 has no entry.
			/// </summary>
			public int[] busPrices;
			public Text BusPriceText;
			public GameObject BuyDialog;
			public GameObject NotEnoughCashDialog;
			public GameObject leftButton;
			public GameObject rightButton;
			public GameObject VideoButton;
			public GameObject Bus5, Bus6, Bus7 , Bus8;
			public GameObject busInfo5, busInfo6 , busInfo7 , busInfo8;
			int currentBus;
			int mode; //0---LevelOne    1--EndlessLevel


			//noads
				public GameObject unlockAll;

				void Awake()
				{
					// Both handlers are added here in `Awake`, before `Start` may initialize the
					// store, so an initialization or purchase that happens during that call still
					// reaches this menu.
					Soomla.Store.StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;  //noads
					Soomla.Store.StoreEvents.OnItemPurchased += onItemPurchased;  //noads
				}
			

				// Use this for initialization
				void Start () {

					currentBus = 1;
						
					// soomla
					
					if (!GameConstants.soomlaInit) {
					// The flag is static, so the store is initialized only once however many times
					// this scene is loaded.
					GameConstants.soomlaInit = true;
					Soomla.Store.SoomlaStore.Initialize (new SoomlaIAPScript());

					}


					if (Soomla.Store.StoreInventory.GetItemBalance(SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0 && Soomla.Store.SoomlaStore.Initialized ) { //both condition are necessary as both condition was seen to be false
					  // A store that finishes initializing later is handled by
					  // `onSoomlaStoreInitialized`, which runs the same unlock.
					  UnLockEveryThing();
					}
					
					// soomla
										
										
					Time.timeScale = 1;
		
					

					// The scene opens on bus 1, so only `Bus5` and `busInfo5` are left visible.
					HideAllBuses ();
					HideAllInfo ();

					busInfo5.SetActive (true);
					Bus5.SetActive (true);

				}
			
			
			// soomla
				public void unlockAllButtonClicked()
				{
					// The unlock itself happens later, in `onItemPurchased`, and only if the
					// purchase event arrives.
					Soomla.Store.StoreInventory.BuyItem(SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID);
				}
			// soomla

			public void UnLockEveryThing()
			{
					// Bus 1 has no key because it is always usable. Writing 1 is the same flag a
					// cash purchase writes.
					PlayerPrefs.SetInt ("Bus2Status", 1);
					PlayerPrefs.SetInt ("Bus3Status", 1);
					PlayerPrefs.SetInt ("Bus4Status", 1);
					
					// This refreshes the lock and price display for the bus on screen, since it
					// may have just become unlocked.
					BusStatus (currentBus);
					
					
					if (unlockAll) {
						unlockAll.SetActive (false);
					} else {
						GameObject.Find ("Unlockall").SetActive (false);
					}

			}

			// soomla
			public void onItemPurchased(Soomla.Store.PurchasableVirtualItem pvi, string payload) 
			{
				// Purchases of other items are ignored here.
				if (pvi.ItemId.Equals (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID)) {
					UnLockEveryThing();
				} 
			}

			public void onSoomlaStoreInitialized() 
			{
				if (Soomla.Store.StoreInventory.GetItemBalance (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0) {
					UnLockEveryThing();
				}
			}
			
			

			void HideAllInfo()
			{

				busInfo5.SetActive (false);
				busInfo6.SetActive (false);
				busInfo7.SetActive (false);
				busInfo8.SetActive (false);
			}
			
			// Update is called once per frame
			void Update () {
				//check status of current bus
				//update menu to show/hide corresponding image if the bus is locked/unlocked
				if (currentBus == 1 || BuyDialog.activeSelf || NotEnoughCashDialog.activeSelf) {
					// The arrows are hidden at the ends, bus 1 on the left and bus 4 on the right,
					// and while a buy dialog is open, so the bus can't change under it.
					leftButton.SetActive (false);
				} else {
					leftButton.SetActive (true);
				}

				if (currentBus == 4 || BuyDialog.activeSelf || NotEnoughCashDialog.activeSelf) {
					rightButton.SetActive (false);
				} else {
					rightButton.SetActive (true);
				}

				// The reward button is only shown while a Unity ad is ready, which
				// `VideoButtonClicked` checks again.
				if (Advertisement.IsReady ()) {
					VideoButton.SetActive (true);
				} else {
					VideoButton.SetActive (false);
				}

			}
			
			public void BackButtonClicked()
			{
				
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
						// This shows an interstitial from the `GoogleMobileAdsDemoScript` in the
						// scene before going back to the main menu.
						FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
						Application.LoadLevel ("MainMenu");
			}

			public void SettingButtonClicked()
			{		
						GameObject.Find ("BusSelection").SetActive (false);
			}
				
			public void LeftButtonClicked()
			{
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
			
						// The bus to show is picked from the old value of `currentBus`, and only
						// then is the index moved. For example, from bus 3 it shows `Bus6`, then
						// `currentBus` becomes 2.
						if (currentBus == 1) {
							// you can't go to left if you are at final element of scroll panel
						} else if (currentBus == 2) {
							HideAllBuses ();
							Bus5.SetActive (true);
							HideAllInfo ();	
							busInfo5.SetActive (true);
						} else if (currentBus == 3) {
							HideAllBuses ();
							Bus6.SetActive (true);
							HideAllInfo ();	
							busInfo6.SetActive (true);
						} else if (currentBus == 4) {
							HideAllBuses ();

							Bus7.SetActive (true);
							HideAllInfo ();	
							busInfo7.SetActive (true);
						}
			

						// The index wraps from 1 to 4.
						if (currentBus == 1) {
							currentBus = 4;
						} else {
							currentBus--;
						}
			
						BusStatus (currentBus);
					}

			void HideAllBuses()
			{
					Bus5.SetActive (false);
					Bus6.SetActive (false);
					Bus7.SetActive (false);
					Bus8.SetActive (false);
			}

			public void RightButtonClicked()
			{
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
				
						// As on the left, the display is chosen from the old index. For example,
						// from bus 1 it shows `Bus6` and `currentBus` becomes 2. Bus 4 wraps to 1.
						if (currentBus == 1) {
							HideAllBuses ();
							Bus6.SetActive (true);
							HideAllInfo ();	
							busInfo6.SetActive (true);
				
						} else if (currentBus == 2) {
							HideAllBuses ();

							Bus7.SetActive (true);
							HideAllInfo ();	
							busInfo7.SetActive (true);

						} else if (currentBus == 3) {
							HideAllBuses ();
							Bus8.SetActive (true);
							HideAllInfo ();	
							busInfo8.SetActive (true);
						}

						// you can't go to right if you are at final element of scroll panel

						if (currentBus == 4) {
							currentBus = 1;
						} else {
							currentBus++;
						}
			
						BusStatus (currentBus);
			}


			//Cheat Function
			void Cheat()
			{
						for (int i =1; i<=4; i++) {

							// Writes `Bus1Status` through `Bus4Status` as 1, marking all four
							// buses as bought.
							PlayerPrefs.SetInt ("Bus" + i + "Status", 1);
						}

			}

			

			//Bus Status
			void BusStatus(int busNumber)
			{
			if (busNumber != 1) {
																										
				// A missing key reads as 0, so every bus other than bus 1 starts locked. Values
				// other than 0 and 1 leave the display as it is.
				int status = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");

				if (status == 0) {
					// bus is locked ..present user with option to purchase it
					Locked.SetActive (true);
					BuyButton.SetActive (true);
					// For example, with `busPrices` {1000, 2000, 3000}, bus 3 shows "2000XP".
					BusPriceText.text = busPrices [busNumber - 2] + "XP";


				} else if (status == 1) {
					// bus is unlocked . present user with select button to select the bus
					HideButtonsAfterPurchase ();

				} 									
			} else if (busNumber == 1) {			
					HideButtonsAfterPurchase ();
			}
		}

		void HideButtonsAfterPurchase()
		{			

						if (Locked) {
							Locked.SetActive (false);
						} else if (Locked != null) {
							GameObject.Find ("Locked").SetActive (false);
						}

						if (BuyButton) {
							BuyButton.SetActive (false);
						} else if (BuyButton != null) {
							GameObject.Find ("Buy").SetActive (false);
						}

						if (BusPriceText) {
							BusPriceText.text = string.Empty;
						} else if (BusPriceText != null) {
							GameObject.Find ("BusPrice").GetComponent<Text> ().text = string.Empty;
						}
		}

		public void BuyButtonClicked()
		{
				GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
				int num = PlayerPrefs.GetInt ("UserCash");

				// `currentBus` is at least 2 here in practice, because the buy button is hidden
				// for bus 1 and `SelectButtonClicked` treats bus 1 as always owned.
				if (num >= busPrices [currentBus - 2]) {
					//show buy dialog
					//Hide LockedButtons()
					BuyDialog.SetActive (true);
					// Hiding the arrows stops the bus from changing while a dialog is open.
					// `Update` also keeps them hidden while either dialog is active.
					HideLockedButtons ();
			
				} else {
					NotEnoughCashDialog.SetActive (true);
					HideLockedButtons ();
					//notencough cash dialog
			
				}
		}

		void HideLockedButtons()
		{
				BuyButton.SetActive (false);
				Locked.SetActive (false);
				leftButton.SetActive (false);
				rightButton.SetActive (false);
		}
		
		void ShowLockedButtons()
		{
				BuyButton.SetActive (true);
				Locked.SetActive (true);
				// Both arrows come back here, but on the next frame `Update` hides the one that
				// points past bus 1 or bus 4.
				leftButton.SetActive (true);
				rightButton.SetActive (true);
		}
		
		public void OkButtonNotEnoughCash()
		{
				GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
				NotEnoughCashDialog.SetActive (false);
				ShowLockedButtons ();
		}

		public void NoButtonClickedBuyDialog()
		{
				GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
				BuyDialog.SetActive (false);
				ShowLockedButtons ();
		}

		public void YesButtonClickedBuyDialog()
		{
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
						BuyDialog.SetActive (false);
						leftButton.SetActive (true);
						rightButton.SetActive (true);
						// The unlock is saved before the cash is taken. The price is the one for
						// the bus on screen.
						PlayerPrefs.SetInt ("Bus" + currentBus + "Status", 1);
						int cash = PlayerPrefs.GetInt ("UserCash");
						cash = cash - busPrices [currentBus - 2];
						PlayerPrefs.SetInt ("UserCash", cash);
						// The lock and buy button are already hidden by `HideLockedButtons`, so
						// only the price text is cleared here.
						cashText.text = cash + string.Empty;
						BusPriceText.text = string.Empty;

		}

		public void nextButtonClicked()
		{
		}

		public void SelectButtonClicked()
		{
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
						//set bus number 
						// bus current number
						// load correct scene
						//0---LevelOne    1--EndlessLevel
						//2--MainMenu

						int status = PlayerPrefs.GetInt ("Bus" + currentBus + "Status");
						
						// Bus 1 is always selectable, even with no saved status.
						if (status == 1 || currentBus == 1) {
								// `SelectedBus` holds 1 to 4, the menu index, not the model
								// number.
								PlayerPrefs.SetInt ("SelectedBus", currentBus);
								int mode = PlayerPrefs.GetInt ("ModeSelection");
								
						// Modes 0 and 1 both go to level selection and mode 2 goes to the main
						// menu. Any other stored mode loads nothing.
						if (mode == 0) {
								Application.LoadLevel ("LevelSelection");
						}else if (mode == 1) {
								Application.LoadLevel ("LevelSelection");
						}else if (mode == 2) {
								Application.LoadLevel ("MainMenu");
						}
					
						} else {
								// Picking a locked bus starts the same buy flow as the buy button.
								BuyButtonClicked ();
						}


		}





		public void VideoButtonClicked()
		{
						if (Advertisement.IsReady ()) {
					
						int num = PlayerPrefs.GetInt ("UserCash");
						// The 500 is credited and saved before the ad is shown, so it does not
						// depend on the ad being watched to the end. For example, 1200 becomes
						// 1700.
						num = num + 500;
						PlayerPrefs.SetInt ("UserCash", num);
	
						cashText.text = num + string.Empty;

						Advertisement.Show ();
				} 
						
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		
		}

		public void BackButtonSetting()
		{
						Application.LoadLevel ("MainMenu");
		}


}
