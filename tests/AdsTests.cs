using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	public AdsTests() { PluginHost.Reset(); }

	/// <summary>The ad objects of a level: analytics, the SDK set-up, DB's inspector codes and the ad caller.</summary>
	static void AdScene(string admobInter, int load, int pause, int reward)
	{
		new GameObject("Analytics").AddComponent<GoogleAnalyticsV3>();
		InitializeSDK sdk = new GameObject("SDK").AddComponent<InitializeSDK>();
		sdk.HeyzapID = "hz"; sdk.AdmobInter = admobInter; sdk.AdmobBanner = "banner"; sdk.UnityID = "u";
		DB db = new GameObject("DB").AddComponent<DB>();
		db.DefaultLoad = load; db.DefaultPause = pause; db.DefaultGameOver = 3; db.DefaultLevelClear = 3; db.DefaultReward = reward;
		AdCallerScript ads = new GameObject("Ads").AddComponent<AdCallerScript>();
		ads.launchAd = true;
		ads.displayBanner = true;
		Host.Frame();
	}

	/// <summary>Raises a flag for one frame and gives the Debug.Log lines it wrote.</summary>
	static string[] Raise(string flag)
	{
		int before = Host.Log.Count;
		PlayerPrefs.SetInt(flag, 1);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt(flag));
		return Host.Log.Skip(before).ToArray();
	}

	[Fact]
	public void LaunchAdFallsFromAdMobWithNoIdToChartboostAndPauseShowsHeyzap()
	{
		AdScene(string.Empty, 1, 2, 6);
		Assert.Contains("AdMob: banner shown", Host.Log);
		Host.Play(1.9f);
		Assert.DoesNotContain(Host.Log, l => l.EndsWith("interstitial shown"));
		Host.Play(0.2f);
		Assert.Contains("Chartboost: interstitial shown", Host.Log);
		Assert.Equal(0, PlayerPrefs.GetInt("Load"));

		Assert.Equal(new[] { "Heyzap: interstitial shown" }, Raise("Pause"));
	}

	[Theory]
	[InlineData(1, "AdMob: interstitial shown", "AdMob: interstitial shown")]
	[InlineData(4, "Heyzap: video ad shown", "Heyzap: video ad shown")]
	[InlineData(5, "Unity Ads: video ad shown", "Heyzap: video ad shown")]
	// a rewarded video shown is cached or fetched again, so the same network serves the next one
	[InlineData(6, "Show chartboost reward video|Chartboost: rewarded video shown", "Show chartboost reward video|Chartboost: rewarded video shown")]
	[InlineData(7, "Heyzap: incentivized video shown", "Heyzap: incentivized video shown")]
	[InlineData(9, "Analytics event: Ad Package / Exceptions / Default Value / 1|Chartboost: interstitial shown")]
	[InlineData(0, "No ad here")]
	public void EachRaisedFlagShowsTheFirstReadyNetworkOfTheCodesChain(int code, params string[] shown)
	{
		AdScene("inter", 0, 0, code);
		foreach (string s in shown)
			Assert.Equal(s.Split('|'), Raise("RewardVideo"));
	}
}
