using UnityEngine;

/// <summary>
/// Parking spot. When the Player enters, the buses are aligned, the cameras swap and passengers
/// walk in. Once PassengerCount equals 1, driving resumes and this spot destroys itself.
/// </summary>
public class FinalPositionScript : MonoBehaviour {   

    private bool isInParkingPosition;
    private bool isReadyTostartParking;

 
    public GameObject MainCamera;
    public GameObject ParkingCamera;
    public GameObject[] Buses;
    /// <summary>
    /// This is static, so every spot shares it. Each spot's Start resets it to 0, and so does the
    /// spot that has used it.
    /// </summary>
    public static int PassengerCount;
    private bool isPassengerIsInTheBus;
    public GameObject Characters;
  
 
    /// <summary>
    /// Cleared on activation, so later trigger entries are ignored.
    /// </summary>
    private bool isfinal;

    private int mycount;

    void Start()
    {
        PassengerCount = 0;
        isPassengerIsInTheBus = false;
        isInParkingPosition = false;
        isReadyTostartParking = false;
        isfinal = true;
          

    }
	
	// Update is called once per frame
	void Update () {

        //checks as soon as bus enters final position

        if (isInParkingPosition && !isReadyTostartParking && GameplayScript.istimestart)
        {	
            // ActivateParking clears istimestart, so no other spot can activate until driving
            // resumes.
            ActivateParking();
        }

        //as passenger one is in the bus , the bus will be ready to move
        //now time to drive it ...
        if (PassengerCount == 1 && !isPassengerIsInTheBus && isReadyTostartParking)
        {
            DriveBusAgain();
        }

	}

    void DriveBusAgain()
    {        
        // Set first so Update does not run this again on the following frame.
        isPassengerIsInTheBus = true;
        PassengerCount = 0;
      
        //get the mode to check next position
        int mode = PlayerPrefs.GetInt("ModeSelection");


        // No remaining children under parkingPosParent means the level is complete. Mode 1 resets
        // the timer to LevelTime and hides the time bar. Other modes restart the timer and enable
        // every remaining spot.
        if (FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount != 0)
        {
            FindObjectOfType<GameplayScript>().parkingPosParent.transform.GetChild(0).gameObject.SetActive(true);
                    
            if(mode==1)
            {
                FindObjectOfType<GameplayScript>().currentTime = FindObjectOfType<GameplayScript>().LevelTime;
                FindObjectOfType<GameplayScript>().Timebar.SetActive(false);
            }
            else
            {
                GameplayScript.istimestart = true;                
                if(FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount != 0)
                {
                    for(mycount=0 ; mycount<FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount ; mycount++)
                    {
                        FindObjectOfType<GameplayScript>().parkingPosParent.transform.GetChild(mycount).gameObject.SetActive(true);
                    }
                }                                            
            }
        }
        else
        {            
			FindObjectOfType<GameplayScript>().ShowGameComplete();
        }

        
        //make cleaned and driven buses ready to go to next path
        foreach (GameObject bus in Buses)
        {            
            // The buses were made kinematic in ActivateParking to hold the alignment, and are
            // released here.
            bus.GetComponent<Rigidbody>().isKinematic = false;
        }

        ParkingCamera.SetActive(false);
        MainCamera.SetActive(true);


        //remove the parking position
        Destroy(this.gameObject);
    } 

   

	// Method to activate parking
	void ActivateParking()
    {      
        isfinal = false;
        isReadyTostartParking = true;
        GameplayScript.istimestart = false;

        // Each bus keeps its own height and takes this spot's x, z and rotation.
        foreach (GameObject bus in Buses)
        {
            //Align the bus to parking position
            bus.transform.position = new Vector3(this.transform.position.x, bus.transform.position.y, this.transform.position.z);
            bus.transform.rotation = this.transform.rotation;

            bus.GetComponent<Rigidbody>().isKinematic = true;
			

        }

        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);
		transform.GetChild (0).gameObject.SetActive (false);

		// Invoke uses scaled time, so the 1.5 s delay depends on Time.timeScale.
		Invoke ("DoorOpenButtonClicked", 1.5f);
    }
	
	//method to open bus door , front and back
	public void DoorOpenButtonClicked()
	{
		Characters.SetActive (true);
		
		// This expects a child named "Characters" with at least three children, each having
		// splineMove and Animator. Only the first three start walking.
		GameObject finalcharacters = transform.FindChild ("Characters").gameObject;
		
		finalcharacters.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled=true;
		finalcharacters.transform.GetChild(1).GetComponent<SWS.splineMove>().enabled=true;
		finalcharacters.transform.GetChild(2).GetComponent<SWS.splineMove>().enabled=true;
		
		finalcharacters.transform.GetChild(0).GetComponent<Animator>().SetBool("walk",true);
		finalcharacters.transform.GetChild(1).GetComponent<Animator>().SetBool("walk",true);
		finalcharacters.transform.GetChild(2).GetComponent<Animator>().SetBool("walk",true);
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player") && isfinal)
        {
            Debug.Log("final");
            isInParkingPosition = true;
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.tag.Equals("Player"))
        {
            isInParkingPosition = false;        
        }
    }
   

}
