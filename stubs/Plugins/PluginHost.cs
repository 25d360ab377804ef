// Stand-in for the ad and analytics plug-ins: the host's part. The plug-ins have none of this; it
// lets a host (the tests) start from plug-ins that are not set up and have no ad ready.
using ChartboostSDK;
using UnityEngine.Advertisements;

public static class PluginHost
{
	/// <summary>No SDK started, no ad cached or ready, no analytics instance.</summary>
	public static void Reset()
	{
		Chartboost.interstitials.Clear();
		Chartboost.rewardedVideos.Clear();
		HeyzapAds.started = false;
		HZInterstitialAd.ads.clear();
		HZVideoAd.ads.clear();
		HZIncentivizedAd.ads.clear();
		Advertisement.ready = false;
		GoogleAnalyticsV3.instance = null;
	}
}
