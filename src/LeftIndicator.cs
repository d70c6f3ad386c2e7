using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinks the taxi's own lights through chained Invoke calls, 0.35 s per phase. Start begins the
/// left blink right away.
/// </summary>
public class LeftIndicator : MonoBehaviour {

	// left right indicator to show at taxi
	private GameObject leftIndicator,	RightIndicator;

	private bool	isLeftIndicator	,	isRightIndicator	,	isStopIndicator;	//bool to show which on is active
	
    AudioSource horn;	//variable for horn sound

	void Awake ()
	{
		leftIndicator=GameObject.Find("LeftLight");	// fetch left indicator
		RightIndicator=GameObject.Find("RightLight"); // fetch right indicator
		horn=GameObject.Find("HornSound").GetComponent<AudioSource>();	//Horn sound of  taxi
	}


	void Start () {
		print ("indicator");
		leftIndicator.SetActive(false);	//initially all indicators are off
		RightIndicator.SetActive(false);
		horn.enabled=false;
		isLeftIndicator=false;
		isRightIndicator=false;
		isStopIndicator=false;

		leftindicatoron();		// call for left indicator blink
	}
	
	// function will toggle the left indicator
	public void leftindicatoron(){
		
		print("left");
		if(isLeftIndicator==false)
		{
			// Cancelling clears any pending right or stop callback so the patterns do not
			// interleave.
			CancelInvoke();
			isLeftIndicator=true;
			leftIndicator.SetActive(true);
			Invoke("leftindicatoroff",0.35f);
		}
	}
	
	public void leftindicatoroff(){
		isLeftIndicator=false;
		leftIndicator.SetActive(false);
		RightIndicator.SetActive(false);
		Invoke("leftindicatoron",0.35f);
	}
	////////////// Right Indicator Blink
	public void rightindicatoron(){
		print("right");
			// Unlike the left blink, there is no guard flag here, so repeated calls just restart
			// the cycle.
			CancelInvoke();
			isLeftIndicator=false;	// the left-off callback that clears it is cancelled
			leftIndicator.SetActive(false);
			RightIndicator.SetActive(true);
			Invoke("rightindicatoroff",0.35f);
	}
	
	public void rightindicatoroff(){
		leftIndicator.SetActive(false);
		RightIndicator.SetActive(false);
		Invoke("rightindicatoron",0.35f);
	}

	//////////// Stop indicator blink
	public void StopIndicator(){
		// Hazard mode: both lights on for 0.35 s, then both off for 0.35 s.
		CancelInvoke();
		isLeftIndicator=false;
		leftIndicator.SetActive(true);
		RightIndicator.SetActive(true);
		Invoke("Stopindicatoroff",0.35f);
		
	}
	
	public void Stopindicatoroff(){
		leftIndicator.SetActive(false);
		RightIndicator.SetActive(false);
		Invoke("StopIndicator",0.35f);
	}

	//horn button functions
	public void hornButtonDown(){
		horn.enabled=true;
	}

	public void hornButtonUp(){
		horn.enabled=false;
	}
	
	
}
