/*
 * Starts the Heyzap SDK, stores the two Admob unit ids in PlayerPrefs for AdCallerScript's banner
 * and interstitial requests, and, where the platform supports it, initializes Unity Ads with
 * precaching on and test mode off.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InitializeSDK : MonoBehaviour {

	public string HeyzapID;
	public string AdmobInter;
	public string AdmobBanner;
	public string UnityID;

	// Use this for initialization
	void Start () {
		HeyzapAds.start(HeyzapID,HeyzapAds.FLAG_NO_OPTIONS);
		PlayerPrefs.SetString("AdmobInter",AdmobInter);
		PlayerPrefs.SetString("AdmobBanner",AdmobBanner);

		if(Advertisement.isSupported){
			Advertisement.allowPrecache = true;
			Advertisement.Initialize(UnityID,false);
		}
		else{
			Debug.Log("Platform not supported for Unity ADs");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
