// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): ready once initialized, and
// showing an ad only prints that one was shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Debug.Log ("Unity Ads: video ad shown");
		}
	}
}
