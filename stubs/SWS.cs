// Stand-in for the bought path-walker asset (SWS): its component is only switched on and off;
// the host reports a passenger's arrival as a trigger.
namespace SWS
{
	public class splineMove : UnityEngine.MonoBehaviour
	{
	}
}
