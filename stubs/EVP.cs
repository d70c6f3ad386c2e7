// Stand-in for the bought vehicle asset (EVP): only the tilt-steering switch that the game sets.
namespace EVP
{
	public class VehicleStandardInput : UnityEngine.MonoBehaviour
	{
		public static bool istilt;
	}
}
