/*
 * Runs one level of the taxi game. Awake spawns the "Taxi Game" prefab and finds the speed text
 * and meter image. Start resets the shared flags, hides the driving buttons, applies the saved
 * mode, music, speed-unit and graphics settings, and sets which parking spots are shown. Update
 * counts the timer down and fails the level when it reaches zero. The static flags are shared with
 * other scripts: ObjectiveDialogScript sets isGameStarted, and ParkingPositionScript sets
 * istimestart in career mode. Neither outcome method runs again once isGameComplete is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameplayScript : MonoBehaviour
{
	/// <summary>
	/// ShowGameButtons indexes entries 0 to 2 directly, so this array needs at least three buttons.
	/// </summary>
	public GameObject[] GameButtons;
	/// <summary>
	/// Static, so other scripts can read and set it without a reference. Start resets both flags to
	/// false each time a level loads.
	/// </summary>
	public static bool isGameStarted;
	public static bool isGameComplete;
	public Text TimeText;
	public GameObject Timebar;
	public float LevelTime;
	public float currentTime;
	/// <summary>
	/// Gates the countdown. It is true from the start in free mode. In career mode it stays false
	/// until a parking stop re-enables it.
	/// </summary>
	public static bool istimestart;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text RewardText;
	AudioSource audio;
	GameObject Sound;
	int MusicControl;
	int settingControl;
	public GameObject pausedialouge;
	Text busSpeedText;
	float BusSpeed;
	Image Matrics;

	public GameObject parkingPosParent;
	int mycount;

	int MatricsControlPlayerPrefs;

	void Awake ()
	{

		Instantiate(Resources.Load("Taxi Game"));
		busSpeedText = GameObject.Find ("Speed").GetComponent<Text>();
		Matrics = GameObject.Find ("Meter").GetComponent<Image>();

	}

	// Use this for initialization
	void Start ()
	{
		// Child 0 is switched on in both modes. Career mode turns every spot off below, then turns
		// child 0 back on.
		parkingPosParent.transform.GetChild(0).gameObject.SetActive(true);
		Sound = GameObject.Find ("GPSound");
		audio = Sound.GetComponent<AudioSource> ();
        
		//Hide all game buttons when game starts
		isGameStarted = false;
		isGameComplete = false;
		HideGameButtons ();
        
		//Set Time //
		int mode=PlayerPrefs.GetInt("ModeSelection");
		if(mode==0){	//Free mode
			istimestart=true;
			FindObjectOfType<GameplayScript>().Timebar.SetActive(true);


			for(mycount=0;mycount<parkingPosParent.transform.childCount;mycount++){
				parkingPosParent.transform.GetChild(mycount).gameObject.SetActive(true);

			}
			
		}else{	//Career mode
			istimestart=false;
			for(mycount=0;mycount<parkingPosParent.transform.childCount;mycount++){
				parkingPosParent.transform.GetChild(mycount).gameObject.SetActive(false);
			}
			parkingPosParent.transform.GetChild(0).gameObject.SetActive(true);


		}
		currentTime = LevelTime;
		MusicControl = 1;
		// The default of 1 gives full volume and 2 mutes the sound. Any other value leaves the
		// volume as it is.
		int 	MusicControlPlayerPrefs = PlayerPrefs.GetInt ("MusicControl", 1);
		if (MusicControlPlayerPrefs == 1) {
			audio.volume=1;
		}else if(MusicControlPlayerPrefs==2){
			audio.volume=0;
		}


		settingControl=1;

		// This is kept in a field for Update. The default of 2 loads the km/h meter sprite.
		MatricsControlPlayerPrefs = PlayerPrefs.GetInt ("MatricsControl", 2);
		if (MatricsControlPlayerPrefs == 1) {//MPh
			Matrics.sprite=Resources.Load<Sprite>("mph1");
		}else if(MatricsControlPlayerPrefs==2){//KMh
			Matrics.sprite=Resources.Load<Sprite>("kmh1");
		}

		// Setting 1 gives quality level 0, 2 gives level 2 and 3 gives level 5. Any other value
		// keeps the current quality level.
		int GraphicsControlsPlayerPref= PlayerPrefs.GetInt ("GraphicsControls",  1);

		if (GraphicsControlsPlayerPref == 1) {
			QualitySettings.SetQualityLevel(0);
		}else if(GraphicsControlsPlayerPref==2){
			QualitySettings.SetQualityLevel(2);
		}else if(GraphicsControlsPlayerPref==3){
			QualitySettings.SetQualityLevel(5);
		}
	}
	//Hide Game Buttons
	public void HideGameButtons ()
	{
		foreach (GameObject btn in GameButtons) {
			btn.SetActive (false);
		}
	}
	//Show Game Buttons
	public void ShowGameButtons ()
	{
		foreach (GameObject btn in GameButtons) {
			btn.SetActive (true);
		}

		// Setting 1 hides button 2. Setting 2 hides buttons 0 and 1. Setting 3 hides all three and
		// turns on tilt steering. Any other value leaves every button shown.
		int Settings = PlayerPrefs.GetInt ("SteeringControls", 1);
		if (Settings == 1) {
			GameButtons [2].SetActive (false);
		} else if (Settings == 2) {
			GameButtons [1].SetActive (false);
			GameButtons [0].SetActive (false);
		} else if (Settings == 3) {
			GameButtons [1].SetActive (false);
			GameButtons [0].SetActive (false);
			GameButtons [2].SetActive (false);
			EVP.VehicleStandardInput.istilt=true;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// All four conditions must hold for the clock to run, so pausing freezes it. The else
		// branch fails the level once the time reaches zero. Because ShowGameOver sets
		// isGameComplete, it is called only once.
		if (isGameStarted && currentTime > 0f && !PauseMenuScript.isGamePaused && istimestart == true) {
			currentTime -= Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		} else if (isGameStarted && !isGameComplete && currentTime <= 0f && !PauseMenuScript.isGamePaused) {
			ShowGameOver ();
		}

		// The stored speed is scaled by 3 and made positive, so reversing shows a positive value:
		// -10 gives -30, which is shown as 30.
		BusSpeed = PlayerPrefs.GetFloat ("BusSpeed")*3;
		if (BusSpeed < 0) {
			BusSpeed = BusSpeed * -1;
		}

		if (MatricsControlPlayerPrefs == 2) {
			// The cast truncates the value, so 29.9 is shown as "29".
			busSpeedText.text=((int)BusSpeed).ToString();
		}else{
			busSpeedText.text=((int)BusSpeed).ToString();
		}
	}


	//This function is called when game fails
	public void ShowGameOver ()
	{
		// This is set first so Update's fail branch cannot fire again. Setting timeScale to 0 then
		// stops Time.deltaTime, which freezes the countdown.
		isGameComplete = true;
		HideGameButtons ();
		GameFailDialog.SetActive (true);
		Time.timeScale = 0;
        
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource> ().Play ();

		// Add Interstitial on Complete Or FAiL The GAMES...!! 
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}


	//This function is called wgwn game complete
	public void ShowGameComplete ()
	{
		//Showing money on the basis of current level
		int mode = PlayerPrefs.GetInt ("ModeSelection");
		// The reward is 1000 times the level, so finishing level 3 adds 3000. The next level
		// unlocks only when the finished level is the highest one unlocked, so replaying an
		// earlier level unlocks nothing.
		int totalLevels = PlayerPrefs.GetInt ("totalLevels" + mode, 1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel" + mode, 1);
		int UserCashTotal = PlayerPrefs.GetInt ("UserCash");

		UserCashTotal = UserCashTotal + (1000 * currentLevel);
		PlayerPrefs.SetInt ("UserCash", UserCashTotal);

		RewardText.text = (1000 * currentLevel).ToString ();
		if (currentLevel == totalLevels) {
			totalLevels = totalLevels + 1;
			PlayerPrefs.SetInt ("totalLevels" + mode, totalLevels);
		}

		FindObjectOfType<FinalPositionScript> ().MainCamera.SetActive (true);
		FindObjectOfType<FinalPositionScript> ().ParkingCamera.SetActive (false);
        
		isGameComplete = true;
		HideGameButtons ();
		GameCompleteDialog.SetActive (true);
		Time.timeScale = 0;

		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();

		// Add Interstitial on Complete Or FAiL The GAMES...!! 
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}

	//This function converts time to minutes and seconds
	string ToMinuteSeconds (float time)
	{
		// The casts truncate the time: 125.7 gives 2 minutes and 5 seconds, shown as "2 : 05". A
		// slightly negative time such as -0.3 shows as "0 : 00".
		int min = (int)time / 60;
		int sec = (int)time % 60;
		if (sec < 10) {
			return min + " : 0" + sec;
		}
		return min + " : " + sec;
	}

	public void pausebuttonclicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// The counter is kept in PlayerPrefs across sessions. Even counts show a Unity ad, falling
		// back to the interstitial when none is ready. Odd counts schedule a delayed ad call
		// instead.
		int AdCallNo = PlayerPrefs.GetInt ("AdCallNo", 0);

		Time.timeScale = 0;
		//Alternate between Unity ad and Chartboost ad on every pause
		if (AdCallNo % 2 == 0) {
			print ("Call to unity ad");
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else {
				FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}
		} else {
			print ("Call to chartboost ad");
			Invoke ("ShowChartboostAd", 1f);
		}
		AdCallNo++;
		PlayerPrefs.SetInt ("AdCallNo", AdCallNo);
		pausedialouge.SetActive (true);
	}
}
