// Stand-in for the Chartboost plug-in (ChartboostSDK): no network traffic; a cache makes an ad
// ready, and a show uses it up and logs it.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		internal static HashSet<CBLocation> interstitials = new HashSet<CBLocation>(), rewardedVideos = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) { interstitials.Add(location); }
		public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }
		public static void showInterstitial(CBLocation location)
		{
			if (interstitials.Remove(location)) Debug.Log("Chartboost: interstitial shown");
		}

		public static void cacheRewardedVideo(CBLocation location) { rewardedVideos.Add(location); }
		public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Contains(location); }
		public static void showRewardedVideo(CBLocation location)
		{
			if (rewardedVideos.Remove(location)) Debug.Log("Chartboost: rewarded video shown");
		}
	}
}
