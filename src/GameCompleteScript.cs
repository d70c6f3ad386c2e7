using UnityEngine;

public class GameCompleteScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

   public void NextButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Time.timeScale persists across scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        // Reads and writes the level key suffixed with the mode, defaulting to 1. For example,
        // mode 1 and level 3 store "CurrentLevel1" = 4 and load "Level4".
        int mode = PlayerPrefs.GetInt("ModeSelection");
        int level = PlayerPrefs.GetInt("CurrentLevel"+mode, 1);
        level++;
                      
        PlayerPrefs.SetInt("CurrentLevel"+mode, level);       
        
        // Past level 20 the game returns to MainMenu.
        if (level <= 20) //20 levels to goes
        {
            Application.LoadLevel("Level"+level);

        }
        else
        {
            Application.LoadLevel("MainMenu");
        }
    }

   public void HomeButtonClicked()
   {
           GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
           Time.timeScale = 1;
		   FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
           Application.LoadLevel("MainMenu");	
   }
	
	
}
