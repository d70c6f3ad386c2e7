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
        // Reads the unsuffixed key, defaulting to 1, and writes a key suffixed with the mode. For
        // example, mode 1 and level 3 store "CurrentLevel1" = 4 and load "Level4".
        int level = PlayerPrefs.GetInt("CurrentLevel", 1);
        int mode = PlayerPrefs.GetInt("ModeSelection");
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
