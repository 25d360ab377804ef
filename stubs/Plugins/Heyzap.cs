// Stand-in for the Heyzap plug-in (HeyzapAds, HZInterstitialAd, HZVideoAd, HZIncentivizedAd): no
// network traffic; after HeyzapAds.start a fetch makes an ad ready, and a show uses it up and logs it.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;
	public static void start(string publisherId, int options) { started = true; }

	/// <summary>The ads of one kind that are ready, by tag.</summary>
	internal class Kind
	{
		readonly string label;
		readonly HashSet<string> ready = new HashSet<string>();
		public Kind(string label) { this.label = label; }
		public void fetch(string tag) { if (started) ready.Add(tag); }
		public bool isAvailable(string tag) { return ready.Contains(tag); }
		public void show(string tag) { if (ready.Remove(tag)) Debug.Log("Heyzap: " + label + " shown"); }
		internal void clear() { ready.Clear(); }
	}
}

public static class HZInterstitialAd
{
	internal static readonly HeyzapAds.Kind ads = new HeyzapAds.Kind("interstitial");
	public static void fetch(string tag) { ads.fetch(tag); }
	public static bool isAvailable(string tag) { return ads.isAvailable(tag); }
	public static void show(string tag) { ads.show(tag); }
}

public static class HZVideoAd
{
	internal static readonly HeyzapAds.Kind ads = new HeyzapAds.Kind("video ad");
	public static void fetch(string tag) { ads.fetch(tag); }
	public static bool isAvailable(string tag) { return ads.isAvailable(tag); }
	public static void show(string tag) { ads.show(tag); }
}

public static class HZIncentivizedAd
{
	internal static readonly HeyzapAds.Kind ads = new HeyzapAds.Kind("incentivized video");
	public static void fetch(string tag) { ads.fetch(tag); }
	public static bool isAvailable(string tag) { return ads.isAvailable(tag); }
	public static void show(string tag) { ads.show(tag); }
}
