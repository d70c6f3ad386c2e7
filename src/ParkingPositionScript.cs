using UnityEngine;

/// <summary>
/// A parking spot. Entering it locks the taxi in place, switches cameras and sends the passengers
/// walking. The level resumes once a passenger arrives.
/// </summary>
public class ParkingPositionScript : MonoBehaviour
{
	bool			isInParkingPosition;
	bool			isReadyTostartParking;

	public GameObject MainCamera;
	public GameObject ParkingCamera;
	public GameObject[] Buses;
	/// <summary>
	/// Static, so the count is shared by every spot in the scene. Start resets it, and so does the
	/// spot that has used it.
	/// </summary>
	public static int PassengerCount;
	bool isPassengerIsInTheBus;
	public GameObject FinalPosition;

	bool isparking;

	// Use this for initialization
	void Start ()
	{
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
		isparking=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// isReadyTostartParking makes ActivateParking run only once per spot.
		if (isInParkingPosition && !isReadyTostartParking) {
			ActivateParking ();
		}
		// Only one arrival at the spot the bus parked in is needed to resume. The spot then
		// destroys itself, so later arrivals no longer matter here.
		if(PassengerCount==1 && !isPassengerIsInTheBus && isReadyTostartParking)
		{
			DriveBusAgain();
		}
	}
	//This function is called when level is Completed and parking position is achieved and passengers are at the parking position
	void DriveBusAgain ()
	{
		isPassengerIsInTheBus = true;
		PassengerCount = 0;


		MainCamera.SetActive (true);
		ParkingCamera.SetActive (false);
		FindObjectOfType<GameplayScript>().Timebar.SetActive (true);
		GameplayScript.istimestart=true;
		foreach (GameObject bus in Buses) {
			bus.GetComponent<Rigidbody> ().isKinematic = false;
		}
		FinalPosition.SetActive (true);
		Destroy (this.gameObject);
    
	}
	
	//This function is called when taxi enters into parking position
	void ActivateParking ()
	{
		isparking=false;
		isReadyTostartParking = true;
		foreach (GameObject bus in Buses) {
			// The taxi is snapped to the spot's X and Z and keeps its own height. Making it
			// kinematic stops physics from moving it.
			bus.transform.position = new Vector3 (this.transform.position.x, bus.transform.position.y, this.transform.position.z);
			bus.transform.localEulerAngles = new Vector3 (this.transform.eulerAngles.x, 0, this.transform.eulerAngles.z);
			bus.GetComponent<Rigidbody> ().isKinematic = true;
		}
		
		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);
		
		this.transform.GetChild (0).gameObject.SetActive (false);
		
		DoorOpenButtonClicked ();
	}
	
	public void DoorOpenButtonClicked ()
	{
        //Passengers will get out
		GameObject passengers = transform.FindChild ("Characters").gameObject;
		
		// Exactly three passengers are expected under "Characters", each with splineMove and
		// Animator.
		passengers.transform.GetChild (0).GetComponent<SWS.splineMove> ().enabled = true;
		passengers.transform.GetChild (1).GetComponent<SWS.splineMove> ().enabled = true;
		passengers.transform.GetChild (2).GetComponent<SWS.splineMove> ().enabled = true;
		
		passengers.transform.GetChild (0).GetComponent<Animator> ().SetBool ("walk", true);
		passengers.transform.GetChild (1).GetComponent<Animator> ().SetBool ("walk", true);
		passengers.transform.GetChild (2).GetComponent<Animator> ().SetBool ("walk", true);
	}

	void OnTriggerEnter (Collider other)
	{
		// isparking turns false once parking starts, so re-entering the spot does nothing.
		if (other.tag.Equals ("Player") && isparking) {
			isInParkingPosition = true;
			
			int mode=PlayerPrefs.GetInt("ModeSelection");
			print(mode);
			if(mode==0){		// in case of free mode directly switch off parking

				for(int i=0;i<FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount;i++){
					FindObjectOfType<GameplayScript>().parkingPosParent.transform.GetChild(i).gameObject.SetActive(false);

					// In free mode, every spot is switched off and this one is kept active.
					gameObject.SetActive(true);
				}
				
			}
			
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.tag.Equals ("Player")) {
			isInParkingPosition = false;
		}
	}
}
