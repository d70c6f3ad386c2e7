// Stand-in for the mobile ads plug-in's demo script, which every scene holds: showing an
// interstitial only prints that one was shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		print ("Mobile ads: interstitial ad shown");
	}
}
