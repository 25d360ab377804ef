// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): no network traffic; once
// initialized it has one ad ready, and a show uses it up and logs it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool ready;
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;
		public static void Initialize(string appId, bool testMode) { ready = true; }
		public static bool isReady() { return ready; }
		public static void Show()
		{
			if (!ready) return;
			ready = false;
			Debug.Log("Unity Ads: video ad shown");
		}
	}
}
