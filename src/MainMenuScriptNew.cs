/*
 * Runs the main menu. Start initialises Unity Ads and may show the rate dialog. The mode buttons
 * save ModeSelection (0 free, 1 career, 2 garage) and load BusSelection; GameplayScript later
 * reads that value. The Escape key and the quit button open the exit dialog, which first shows an
 * ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour
{
    public GameObject MainMenuButtons;
    public GameObject RateUsDialog;
    public GameObject ExitDialog;


	bool isSetting;

    // Use this for initialization
    void Start ()
	{
		isSetting=false;
		// The second argument sets Unity Ads test mode, which is off here.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);
		// The launch counter starts at 1. The dialog appears when the count is a multiple of 3 and
		// AlreadyRated is 0. The first launch reads 1 and stores 2, and the third launch reads 3
		// and shows the dialog.
		int TimesAppOpened = PlayerPrefs.GetInt("ShowRateDialog",1);
		int Alreadyrated=PlayerPrefs.GetInt("AlreadyRated");
		if(Alreadyrated==0 && ((TimesAppOpened%3) == 0)){
        ShowRateDialog();
		}
		TimesAppOpened++;
		PlayerPrefs.SetInt("ShowRateDialog",TimesAppOpened);
    }

    public void FreeMode(){
		PlayerPrefs.SetInt("ModeSelection",0);
		Application.LoadLevel ("BusSelection");
	}

	public void CareerMode(){
		PlayerPrefs.SetInt("ModeSelection",1);
		Application.LoadLevel ("BusSelection");
	}

	public void GarageButton(){
		PlayerPrefs.SetInt("ModeSelection",2);
		Application.LoadLevel ("BusSelection");
	}

	
	public void BackButtonSetting(){
		Application.LoadLevel ("BusSelection");
	}

   
    public void PlayButtonClicked()
    {	
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	
        Application.LoadLevel("LevelSelection");
    }
    

    // Update is called once per frame
    void Update ()
    {
        // Each Escape press shows an ad and opens the exit dialog again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitDialog();
        }
       
    }
    
    //This function is Callled for "Helping an App " dialog to appear 
    public void ShowRateDialog()
    {
        RateUsDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    }
    public void LikeButtonClicked()
    {
		// Setting this to 1 stops the rate dialog from appearing in Start.
		PlayerPrefs.SetInt("AlreadyRated",1);
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("market://details?id=com.example.drivinggame");
    }
    public void LaterButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
    }
    public void ShowExitDialog()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		//Add Unity Ad on exit
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		
		} else {
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
		
        MainMenuButtons.SetActive(false);
        ExitDialog.SetActive(true);
    }
    public void YesButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.Quit();
    }
    public void NoButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);
    }
    public void QuitButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ShowExitDialog();
    }
    public void MoreAppsButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.OpenURL("market://search?q=pub:Example Studio");
    }
}
