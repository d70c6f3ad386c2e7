/*
 * Takes a 100-cash penalty from the stored `UserCash` when the player's bus hits this object, and
 * shows a popup for 1.5 seconds. A flag makes sure one continuous contact is only charged once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashDeductionScript : MonoBehaviour {

    private GameObject popUp;
    private int newCash;
    private bool ishitted;
    public Text cashText;
    private int counter;   

    void Awake()
    {
        // `GameObject.Find` only returns active objects, so the popup is looked up here, before
        // `Start` deactivates it.
        popUp = GameObject.Find("CashPopUp");
    }
	// Use this for initialization
	void Start () {
        counter = 0;
        ishitted = false;
        popUp.SetActive(false); 

            //get the new cash
        newCash = PlayerPrefs.GetInt("UserCash");
        cashText.text = newCash + string.Empty;
       
	}

    //if bus hits a bump show popup with cash deduction of 100
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player" && !ishitted)
        {
            
            Debug.Log("OnCollision");
            popUp.SetActive(true);
            
                        
            // Read again, as the other bumps change the stored cash too.
            newCash = PlayerPrefs.GetInt("UserCash");
            // The balance never goes below zero. For example, 60 becomes 0 rather than -40.
            if (newCash >= 100 )
            {                
                newCash -= 100;
            }
            else
            {
                newCash = 0;
            }

            PlayerPrefs.SetInt("UserCash", newCash);
            cashText.text = newCash + string.Empty;
            Debug.Log(newCash);
            // This blocks further charges until `OnCollisionExit` clears the flag when the player
            // leaves the bump.
            ishitted = true;
            Invoke("HidePopUp",1.5f);
            
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            ishitted = false;
        }

    }

	
    public void HidePopUp()
    {
        popUp.SetActive(false);
       
    } 

    //checking score
    void OnTriggerEnter(Collider other)
    {
        // Counts every trigger entered, whatever its tag.
        counter += 1;
        Debug.Log(counter);       
    }
}
