/*
 * Toggles the turn signals, light and horn sound from UI buttons. Each signal button clears the
 * other two flags and calls DisableAllIndicator, which stops every coroutine on this component and
 * hides both lights. It then flips its own flag. When the flag turns on, a blink coroutine starts
 * and the indicator sound component is enabled; when it turns off, both lights stay hidden. Only
 * one blink pattern can run at a time. The audio sources are found in Awake, so they already exist
 * when Start disables them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IndicatorScript : MonoBehaviour
{
	private GameObject LeftIndicator;
	private GameObject RightIndicator;
	private GameObject Horn;
	private GameObject IndicatorSound;
	private GameObject leftsignal;
	private GameObject rightsignal;
	private GameObject stopsignal;
	private bool isLeft;
	private bool isRight;
	private bool isCenter;
	private bool islight;
	private GameObject MyLight;

	AudioSource horn, indicator;

	void Awake ()
	{
		// Both sounds are switched by enabling or disabling the AudioSource component, not by
		// calling Play or Stop.
		horn = GameObject.Find ("HornSound").GetComponent<AudioSource> ();
		indicator = GameObject.Find ("IndicatorSound").GetComponent<AudioSource> ();
	}

	void Start ()
	{
		LeftIndicator = GameObject.Find ("LeftIndi");
		RightIndicator = GameObject.Find ("RightIndi");
		MyLight=GameObject.Find("SpotLight");
		leftsignal=GameObject.Find("leftsignal");
		rightsignal=GameObject.Find("rightsignal");
		stopsignal=GameObject.Find("stopsignal");
		//Hide indicator at the start of the game
		LeftIndicator.SetActive (false);
		RightIndicator.SetActive (false);
		horn.enabled = false;
		indicator.enabled = false;
		isLeft = false;
		isRight = false;
		isCenter = false;
		islight = false;
	}


	IEnumerator LeftIndicatorCoroutine ()
	{
		//Blink
		LeftIndicator.SetActive (false);
		// Each cycle is 0.5 s off and then 0.5 s on. The cycle ends by starting a fresh copy of
		// itself, so the blink continues until StopAllCoroutines halts it.
		yield return new WaitForSeconds (0.5f);
		LeftIndicator.SetActive (true);
		yield return new WaitForSeconds (0.5f);
	
		
		//Call this function again
		StartCoroutine (LeftIndicatorCoroutine ());
	}

	IEnumerator RightIndicatorCoroutine ()
	{
		//Blink
		RightIndicator.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		RightIndicator.SetActive (true);
		yield return new WaitForSeconds (0.5f);
	
		
		//Call this function again
		StartCoroutine (RightIndicatorCoroutine ());
	}

	IEnumerator CenterIndicatorCoroutine ()
	{
		//Blink
		RightIndicator.SetActive (false);
		LeftIndicator.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		RightIndicator.SetActive (true);
		LeftIndicator.SetActive (true);
		yield return new WaitForSeconds (0.5f);
	
		
		//Call this function again
		StartCoroutine (CenterIndicatorCoroutine ());
	}

	//When Left Indicator Button Clicked
	public void LeftIndicatorButtonclicked ()
	{
		//disableall
		isRight = false;
		isCenter = false;
		DisableAllIndicator ();
		//Enable Left Indicator
		LeftIndicator.SetActive (true);
		
		//Start blinking Indicators
		isLeft = !isLeft;
		// For example, pressing Left once sets isLeft true and starts the blink. Pressing it again
		// sets isLeft false, hides both lights and silences the sound. Pressing Right while Left
		// is blinking clears isLeft and switches straight to the right blink.
		if (isLeft) {
			StartCoroutine (LeftIndicatorCoroutine ());
			indicator.enabled = true;
		} else {
            
			// This hides the light again, because it was switched on above before the flag was
			// checked.
			DisableAllIndicator ();
			indicator.enabled = false;
		}
	}
	//When Right Indicator Button Clicked
	public void RightIndicatorButtonclicked ()
	{
		//disableall
		isLeft = false;
		isCenter = false;
		DisableAllIndicator ();
		//Enable Right Indicator
		RightIndicator.SetActive (true);
		
		//Start blinking Indicators
		isRight = !isRight;
		if (isRight) {
			indicator.enabled = true;
			StartCoroutine (RightIndicatorCoroutine ());
		} else {
			indicator.enabled = false;
			DisableAllIndicator ();
		}
	}
	//When Center Indicator Button Clicked
	public void CenterIndicatorButtonclicked ()
	{
		//disableall
		isRight = false;
		isLeft = false;
		DisableAllIndicator ();
		//Enable both Indicators
		LeftIndicator.SetActive (true);
		RightIndicator.SetActive (true);
		
		//Start blinking Indicators
		isCenter = !isCenter;
		if (isCenter) {
			indicator.enabled = true;
			StartCoroutine (CenterIndicatorCoroutine ());
		} else {
			indicator.enabled = false;
			DisableAllIndicator ();
		}
	}
	//disableall
	private void DisableAllIndicator ()
	{
		// This stops every coroutine on this component, which ends whichever blink chain is
		// running.
		StopAllCoroutines ();
		LeftIndicator.SetActive (false);
		RightIndicator.SetActive (false);
	}

	/// <summary>
	/// This has no body. The horn is switched by hornButtonDown and hornButtonUp below.
	/// </summary>
	public void HornButtonDown ()
	{
	}

	public void HornButtonUp ()
	{
	}

	public void LightButtonClicked ()
	{
		islight = !islight;
		if (islight) {
			MyLight.SetActive (true);
		} else {
			MyLight.SetActive (false);
		}
	}

	public void hornButtonDown ()
	{
		// The horn's AudioSource stays enabled only while the button is held; hornButtonUp
		// disables it again.
		horn.enabled = true;
	}
	
	public void hornButtonUp ()
	{
		horn.enabled = false;
	}
}
