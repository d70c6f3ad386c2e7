/*
 * Shows and hides the objective panel. Its OK button starts play: it shows the driving buttons,
 * applying the steering setting, and sets GameplayScript.isGameStarted so the countdown can begin.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveDialogScript : MonoBehaviour
{
    public GameObject ObjectiveDialog;

    // Use this for initialization
    void Start ()
    {
        
    }
   
    
   
    public void ShowObjectiveDialog()
    {
        ObjectiveDialog.SetActive(true);
        
    }

    public void HideObjectiveDialog()
    {
        ObjectiveDialog.SetActive(false);
        
    }
    
    public void OkButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        FindObjectOfType<GameplayScript>().ShowGameButtons();
        GameplayScript.isGameStarted = true;
        HideObjectiveDialog();
    }
}
