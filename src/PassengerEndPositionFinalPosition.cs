/*
 * Counts each passenger reaching the final drop-off in FinalPositionScript's shared count, then
 * hides that passenger.
 */
using UnityEngine;

public class PassengerEndPositionFinalPosition : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	void OnTriggerEnter(Collider other)
    {
		if (other.tag.Equals ("passengers")) {
			FinalPositionScript.PassengerCount++;
			other.gameObject.SetActive (false);
		}
    }
}
