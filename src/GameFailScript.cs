/*
 * Handles the buttons on the level-failed screen. Restart reloads the current level and home
 * returns to the main menu, showing an ad first. Both reset the time scale so the next scene runs
 * at normal speed.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class GameFailScript : MonoBehaviour {

	public Transform cars;

	// Use this for initialization
	void Start () {
		
	}
	
   public void RestartButtonClicked()
    {
           Time.timeScale = 1;    
           GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
           Application.LoadLevel(Application.loadedLevel);
    }

   public void HomeButtonClicked()
   {      
           GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
           Time.timeScale = 1;

		// A Unity ad is preferred when one is ready. Otherwise the Google interstitial is shown.
		if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				} else {
						FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
				}

           Application.LoadLevel("MainMenu");

	
	}
	
}
