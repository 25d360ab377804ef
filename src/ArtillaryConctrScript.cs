using UnityEngine;

/// <summary>
/// Marks the artillery connected after the connector stays more than three seconds in the trigger.
/// </summary>
public class ArtillaryConctrScript : MonoBehaviour {

	float timeToStay;
	// Use this for initialization
	void Start () {
		// Reset on scene start so a value left from an earlier run does not count.
		PlayerPrefs.SetString("IsArtilaryConctd","False");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "ArtlryConctr")
		{
			timeToStay+=Time.deltaTime;
			if(timeToStay > 3)
			{
				PlayerPrefs.SetString("IsArtilaryConctd","True");
				timeToStay=0;
			}
		}
	}

	// Leaving the trigger starts the three seconds over.
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "ArtlryConctr")
		{
			timeToStay=0;
		}
	}
}
