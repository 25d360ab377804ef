// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3): a MonoBehaviour in the scene whose
// Awake sets instance; events and screens are written with Debug.Log, nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake() { instance = this; }

	public void LogScreen(string title) { Debug.Log("Analytics screen: " + title); }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
