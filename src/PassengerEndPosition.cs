using UnityEngine;

/// <summary>
/// End point of the passengers' walk. Each arrival bumps the parking count and removes that
/// passenger.
/// </summary>
public class PassengerEndPosition : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag.Equals ("passengers")) {
			ParkingPositionScript.PassengerCount++;
			other.gameObject.SetActive (false);
		}
	}
}
