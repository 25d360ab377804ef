/*
 * Holds the ad placement codes that AdCallerScript.showAds reads from PlayerPrefs under "onLoad",
 * "onPause", "onGameOver", "onLevelClear" and "onRewardVideo". Start writes the inspector defaults
 * for any key not yet stored, so earlier values survive restarts. GET or POST sends a web request
 * and hands it to WaitForRequest. On success, that coroutine replaces all five codes with the
 * first five comma-separated fields of the reply; on failure, it keeps what is stored and fills
 * any gaps with defaults. Both paths log each code's network name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

public class DB : MonoBehaviour {
	
	/// <summary>
	/// Field positions in the comma-separated reply, in the order the five keys are written.
	/// </summary>
	private int onLoadPlace;
	private int onPausePlace = 1;
	private int onGameOverPlace = 2;
	private int onLevelClearPlace = 3;
	private int onRewardVideoPlace = 4;
	
	/// <summary>
	/// Indexed by placement code, for logging only; each name matches the first network that code
	/// tries in showAds, and code 8 has no case there.
	/// </summary>
	private string[] AdNetworks = new string[]{string.Empty,"Admob","Heyzap Interstitial","Chartboost Interstitial",
		"Heyzap Video","Unity Ads","Chartboost Reward","Heyzap Reward","Leadbolt"};

	public int DefaultLoad;
	public int DefaultPause;
	public int DefaultGameOver;
	public int DefaultLevelClear;
	public int DefaultReward;

	// Use this for initialization
	void Start () {
		
		if(!(keyExists("onLoad"))){
			PlayerPrefs.SetString("onLoad",DefaultLoad.ToString());
		}

		if(!(keyExists("onPause"))){
			PlayerPrefs.SetString("onPause",DefaultPause.ToString());
		}

		if(!(keyExists("onGameOver"))){
			PlayerPrefs.SetString("onGameOver",DefaultGameOver.ToString());
		}

		if(!(keyExists("onLevelClear"))){
			PlayerPrefs.SetString("onLevelClear",DefaultLevelClear.ToString());
		}

		if(!(keyExists("onRewardVideo"))){
			PlayerPrefs.SetString("onRewardVideo",DefaultReward.ToString());
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public WWW GET(string url){
		WWW www = new WWW (url);
		StartCoroutine(WaitForRequest(www));
		// The WWW is returned before the reply arrives; the coroutine stores the results, so
		// callers need not wait on it.
		return www;
	}
	
	public WWW POST(string url, Dictionary<string,string>post){
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string,string> post_arg in post)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW www = new WWW(url, form);
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;

		if(www.error == null){

			// For example, the reply "1,0,3,2,6" stores onLoad "1", which logs Admob, plus onPause
			// "0", onGameOver "3", onLevelClear "2" and onRewardVideo "6". The reply needs at
			// least five fields, and the values are stored as text and parsed later.
			string[] splitDataString = www.text.Split(',');

			PlayerPrefs.SetString("onLoad",splitDataString[onLoadPlace]);
			PlayerPrefs.SetString("onPause",splitDataString[onPausePlace]);
			PlayerPrefs.SetString("onGameOver",splitDataString[onGameOverPlace]);
			PlayerPrefs.SetString("onLevelClear",splitDataString[onLevelClearPlace]);
			PlayerPrefs.SetString("onRewardVideo",splitDataString[onRewardVideoPlace]);


			
			Debug.Log("Connection Successful!");
			Debug.Log("Received data = " + www.text);

			Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);

		}
		else {

			if(!keyExists("onLoad")){
				PlayerPrefs.SetString("onLoad",DefaultLoad.ToString());
			}
			
			if(!keyExists("onPause")){
				PlayerPrefs.SetString("onPause",DefaultPause.ToString());
			}
			
			if(!keyExists("onGameOver")){
				PlayerPrefs.SetString("onGameOver",DefaultGameOver.ToString());
			}
			
			if(!keyExists("onLevelClear")){
				PlayerPrefs.SetString("onLevelClear",DefaultLevelClear.ToString());
			}
			
			if(!keyExists("onRewardVideo")){
				PlayerPrefs.SetString("onRewardVideo",DefaultReward.ToString());
			}

			Debug.Log("Connection Failed!");
			Debug.Log ("WWW Error: "+www.error);
			
			Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);

		}

	}

	private bool keyExists(string keyID){
		return PlayerPrefs.HasKey(keyID);
	}


}
