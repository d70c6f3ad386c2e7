using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows locks over the ten level buttons. Levels below the stored unlock count are left open.
/// </summary>
public class LevelSelectionScript : MonoBehaviour
{
    GameObject[] locks;
    int selectedLevel;

    // Use this for initialization
    void Start ()
    {
        int mode=PlayerPrefs.GetInt ("ModeSelection");
		Time.timeScale = 1;
        // The scene is assumed to have exactly ten children under "Locks"; fewer makes GetChild
        // throw.
        locks = new GameObject[10];
		int totalLevels=PlayerPrefs.GetInt("totalLevels"+mode,1);
        selectedLevel = totalLevels-1;

        //Save the current level
		PlayerPrefs.SetInt("CurrentLevel",selectedLevel+1);

        GameObject LocksParent = GameObject.Find("Locks");
        //Get Locks form parent and save it in array
        for (int i = 0; i < 10; i++)
        {
            locks[i] = LocksParent.transform.GetChild(i).gameObject;
        }

		//Activate all locks
		for (int i = 0; i < 10; i++) {
			locks[i].SetActive(true);
		}

        //Hide locks of unlocked levels
		for (int i = 0; i < totalLevels && i < locks.Length; i++)
        {
            locks[i].SetActive(false);
        }
    }

    public void LevelButtonClicked(int level)
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int mode = PlayerPrefs.GetInt("ModeSelection");
        
        // Buttons pass a zero-based index, so button 0 stores level 1.
        PlayerPrefs.SetInt ("CurrentLevel"+mode, level + 1);

        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        int CurrentLevelPrefs=PlayerPrefs.GetInt("CurrentLevel"+mode);
        // The scene is the clicked level, read back from the mode's key stored above.
        Application.LoadLevel("Level" + CurrentLevelPrefs);
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
		print ("Currentr Level is " + PlayerPrefs.GetInt ("CurrentLevel"));
        
    }
    public void SelectButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }
	public void BackButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
		// Add Interstitial on clicked on back button of level selection
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		Application.LoadLevel ("BusSelection");
	}
	public void BackButtonSetting(){
		Application.LoadLevel ("LevelSelection");
	}
}
