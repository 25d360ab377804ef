// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no network traffic; a LoadAd
// with a non-empty ad unit id makes the ad ready, and a show uses it up and logs it.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request)
		{
			if (!string.IsNullOrEmpty(adUnitId)) Debug.Log("AdMob: banner shown");
		}
		public void Destroy() { }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = !string.IsNullOrEmpty(adUnitId); }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("AdMob: interstitial shown");
		}
	}
}
