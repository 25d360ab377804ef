/*
 * Shows ads from Admob, Chartboost, Heyzap and Unity Ads at five game moments, choosing the
 * network from placement codes stored in PlayerPrefs. A moment is raised by setting one of the
 * PlayerPrefs ints "Load", "Pause", "GameOver", "LevelClear" or "RewardVideo" to 1, which
 * displayLaunchAd does for "Load". Update polls these flags every frame and calls showAds, which
 * reads the matching code written by DB, runs that code's fallback chain of show helpers, then
 * clears every flag. Start loads the first Admob ads and caches or fetches the Chartboost and
 * Heyzap ones.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class AdCallerScript : MonoBehaviour {

	public bool launchAd;
	public bool displayBanner;

	/// <summary>
	/// Moment numbers passed to showAds, each matching a case of its first switch; for example
	/// pauseAdValue 1 selects the "onPause" key. launchAdValue keeps the default 0.
	/// </summary>
	private int launchAdValue;

	private int pauseAdValue = 1;

	private int gameOverAdValue = 2;

	private int levelClearAdValue = 3;

	private int rewardVideoAdValue = 4;

	private int numberOfAds = 4;

	public AdPosition intendedAdPosition;

	/// <summary>
	/// Static, so shared by every instance of this component; RequestInterstitial replaces it after
	/// each show.
	/// </summary>
	private static InterstitialAd interstitial;
	private static BannerView bannerView;


	/// <summary>
	/// The unit id is read from the "AdmobBanner" key that InitializeSDK.Start writes, and the
	/// banner is placed at intendedAdPosition.
	/// </summary>
	public void RequestBanner(){
		bannerView = new BannerView(PlayerPrefs.GetString("AdmobBanner"),AdSize.Banner,intendedAdPosition);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);	
	}

	/// <summary>
	/// An interstitial is shown only once, so showAdmob calls this again to load the next one.
	/// </summary>
	public void RequestInterstitial(){
		interstitial = new InterstitialAd(PlayerPrefs.GetString("AdmobInter"));
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void destroyBanner(){
		bannerView.Destroy();
	}

	/// <summary>
	/// Runs once from Start. The banner loads only when displayBanner is set, while the Admob
	/// interstitial and each Chartboost and Heyzap ad type for the "default" placement are always
	/// requested.
	/// </summary>
	private void initAds(){

		Debug.Log("Initializing ADs");
		
		if(displayBanner){
			RequestBanner();
		}
		RequestInterstitial();

		Chartboost.cacheInterstitial(CBLocation.Default);
		
		HZInterstitialAd.fetch("default");
		HZVideoAd.fetch("default");
		
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		HZIncentivizedAd.fetch("default");
		
		// Invoke finds displayLaunchAd by name and calls it 2 s later.
		if(launchAd){
			Invoke("displayLaunchAd",2f);
		}
	}

	/// <summary>
	/// Clears all five moment flags, so Update stops calling showAds until some flag is set again.
	/// </summary>
	private void resetPrefs(){
		PlayerPrefs.SetInt("Load",0);
		PlayerPrefs.SetInt("Pause",0);
		PlayerPrefs.SetInt("GameOver",0);
		PlayerPrefs.SetInt("LevelClear",0);
		PlayerPrefs.SetInt("RewardVideo",0);
	}

	/// <summary>
	/// True if either the Chartboost or the Heyzap rewarded video is ready to show now.
	/// </summary>
	public bool isRewardVideo(){
		bool response = false;

		if(Chartboost.hasRewardedVideo(CBLocation.Default) || HZIncentivizedAd.isAvailable("default")){
			response = true;
		}

		return response;
	}

	/// <summary>
	/// The Chartboost, Heyzap and Admob helpers share one pattern: show only if that network
	/// reports an ad ready, request the next one at once, and return true so a fallback chain in
	/// showAds stops there.
	/// </summary>
	private bool showChartboost(){
		bool response = false;

		if(Chartboost.hasInterstitial(CBLocation.Default)){
			Chartboost.showInterstitial(CBLocation.Default);
			Chartboost.cacheInterstitial(CBLocation.Default);
			response = true;
		}

		return response;
	}

	private bool showHeyzapInterAd(){
		
		bool response = false;
		
		if(HZInterstitialAd.isAvailable("default")){
			HZInterstitialAd.show("default");
			HZInterstitialAd.fetch("default");
			response = true;
		}
		
		return response;
		
	}
	
	private bool showHeyzapVideo(){
		
		bool response = false;
		
		if(HZVideoAd.isAvailable("default")){
			HZVideoAd.show("default");
			HZVideoAd.fetch("default");
			response = true;
		}
		
		return response;
		
	}
	
	private bool showAdmob(){
		bool response = false;
		
		if(interstitial.IsLoaded()){
			interstitial.Show();
			RequestInterstitial();
			response = true;
		}
		
		return response;
	}
	
	/// <summary>
	/// Unlike the other helpers, this one requests nothing after showing.
	/// </summary>
	private bool showUnity(){
		
		bool response = false;
		
		if(Advertisement.isReady()){
			Advertisement.Show();
			response = true;
		}
		
		return response;
	}


	// Use this for initialization
	void Start () {
		initAds();
	}
	
	// Update is called once per frame
	void Update () {
		// Flags are checked in this order and showAds ends with resetPrefs, so if several are 1 in
		// one frame only the first runs; with "Load" and "GameOver" both set, only the launch ad
		// is shown.
		if(PlayerPrefs.GetInt("Load") == 1){
			showAds(launchAdValue);
		}
		if(PlayerPrefs.GetInt("Pause") == 1){
			showAds(pauseAdValue);
		}
		if(PlayerPrefs.GetInt("GameOver") == 1){
			showAds(gameOverAdValue);
		}
		if(PlayerPrefs.GetInt("LevelClear") == 1){
			showAds(levelClearAdValue);
		}
		if(PlayerPrefs.GetInt("RewardVideo") == 1){
			showAds(rewardVideoAdValue);
		}
	}

	/// <summary>
	/// Maps the moment number to a PlayerPrefs key, then parses the code stored there. The code
	/// picks the network tried first, matching DB's AdNetworks table: 1 Admob, 2 Heyzap
	/// interstitial, 3 Chartboost interstitial, 4 Heyzap video, 5 Unity Ads, 6 Chartboost reward, 7
	/// Heyzap reward, and 0 shows nothing.
	/// </summary>
	private void showAds(int adPosition){

		string adType = null;
		
		switch (adPosition) {
		
		case 0:
			adType = "onLoad";
			break;
			
		case 1:
			adType = "onPause";
			break;
			
		case 2:
			adType = "onGameOver";
			break;
			
		case 3:
			adType = "onLevelClear";
			break;
			
		case 4:
			adType = "onRewardVideo";
			break;
			
		default:
			Debug.Log("Invalid value from server");
			break;
				
		}
		
		

		// The stored value must be an integer string; DB writes it from the server reply or from
		// its defaults.
		switch(int.Parse(PlayerPrefs.GetString(adType))){
			
		case 0:
			Debug.Log("No ad here");
			break;
			
		case 1:
			// The branches are empty because each call both shows and reports. The chain stops at
			// the first network that had an ad, and Google Analytics gets an event only when none
			// did.
			if(showAdmob()){}
			else if(showChartboost()){}
			else if(showHeyzapInterAd()){}
			else if(showHeyzapVideo()){}
			else{
				GoogleAnalyticsV3.instance.LogEvent("Ad Package","Admob Spot","Heyzap Missed",1L);
			}
			break;
			
		case 2:
			if(showHeyzapInterAd()){}
			else if(showChartboost()){}
			else if(showHeyzapVideo()){}
			else if(showAdmob()){}
			else{
				GoogleAnalyticsV3.instance.LogEvent("Ad Package","Heyzap Interstitial Spot","Admob Missed",1L);
			}
			break;
			
		case 3:
			if(showChartboost()){}
			else if(showHeyzapInterAd()){}
			else if(showHeyzapVideo()){}
			else if(showAdmob()){}
			else{
				GoogleAnalyticsV3.instance.LogEvent("Ad Package","Chartboost Spot","Admob Missed",1L);
			}
			break;
			
		case 4:
			if(showHeyzapVideo()){}
			else if(showUnity()){}
			else if(showChartboost()){}
			else if(showHeyzapInterAd()){}
			else if(showAdmob()){}
			else{
				GoogleAnalyticsV3.instance.LogEvent("Ad Package","Heyzap Video Spot","Admob Missed",1L);
			}
			break;
			
		case 5:
			if(showUnity()){}
			else if(showHeyzapVideo()){}
			else if(showChartboost()){}
			else if(showAdmob()){}
			else{
				GoogleAnalyticsV3.instance.LogEvent("Ad Package","Unity Spot","Admob Callback",1L);
			}			
			break;
			
		// Codes 6 and 7 serve only rewarded video, from Chartboost and Heyzap in opposite orders.
		// Each network caches or fetches again right after showing, as the interstitial helpers do.
		case 6:
			Debug.Log("Show chartboost reward video");
			if(Chartboost.hasRewardedVideo(CBLocation.Default)){
				Chartboost.showRewardedVideo(CBLocation.Default);
				Chartboost.cacheRewardedVideo(CBLocation.Default);
			}
			else if(HZIncentivizedAd.isAvailable("default")){
				HZIncentivizedAd.show("default");
				HZIncentivizedAd.fetch("default");
			}
			else{
				GoogleAnalyticsV3.instance.LogEvent("Ad Package","Chartboost Reward","Heyzap Missed",1L);
			}
			break;
			
		case 7:
			if(HZIncentivizedAd.isAvailable("default")){
				HZIncentivizedAd.show("default");
				HZIncentivizedAd.fetch("default");
			}
			else if(Chartboost.hasRewardedVideo(CBLocation.Default)){
				Chartboost.showRewardedVideo(CBLocation.Default);
				Chartboost.cacheRewardedVideo(CBLocation.Default);
			}
			else{
				GoogleAnalyticsV3.instance.LogEvent("Ad Package","Heyzap Reward","Chartboost Missed",1L);
			}
			break;
			
		// Any other code, such as 8, which DB's table names Leadbolt, is logged as an exception
		// and falls back to Chartboost, then Heyzap interstitial, then Admob.
		default:
			GoogleAnalyticsV3.instance.LogEvent("Ad Package","Exceptions","Default Value",1L);
			if(showChartboost()){}
				else if(showHeyzapInterAd()){}
				else if(showAdmob()){}
				else{}
			break;

			
		}
		
		// Runs after every code, including 0, so a raised moment is used up even when no ad was
		// shown.
		resetPrefs();
		
	}

	/// <summary>
	/// The "Load" flag is set only if launchAd is still true when the delayed call fires.
	/// </summary>
	public void displayLaunchAd(){
		if(launchAd){
			PlayerPrefs.SetInt("Load",1);
		}
	}

	void OnGUI(){

	}
}
