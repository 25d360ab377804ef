/*
 * Shows a full-screen background and waits for the first key or tap. It then plays a click, shows
 * a Loading label in place of the tap prompt, and loads scene 1 a second later. Start applies the
 * saved sound setting to the AudioListener.
 */
using UnityEngine;

public class TapToContinue : MonoBehaviour {
	
	public Texture2D tapBG;
	public GUISkin skin;
	public AudioClip click;
	public Texture Title,Tap;
	float val;
	bool positive;
	bool loading;
	// Use this for initialization
	void Start () 
	{
        if (PlayerPrefs.GetString("Sound") == "FALSE")
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
		loading = false;
		val = 1;
		positive = false;
		// Font size scales with screen width: 1200 pixels gives 30.
		skin.label.fontSize = Screen.width*30/1200;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// loading stops repeated presses from queuing more clicks and loads.
		if(Input.anyKeyDown && !loading)
		{
			audio.PlayOneShot(click);
			Invoke("EnableLevel",1f);
			loading = true;
			
		}
		if(positive)
		{
			// Easing toward 1.2 and -0.2, past the 1 and 0 limits, makes val cross them and flip
			// direction, so it swings between about 0 and 1.
			val = Mathf.Lerp(val,1.2f,0.02f);	
			if(val>=1f)
			{
				positive = false;
			}
		}
		else
		{
			val = Mathf.Lerp(val,-0.2f,0.02f);	
			if(val<=0f)
			{
				positive = true;
			}
			
		}
	}
	
	void EnableLevel()
	{			
		Application.LoadLevel(1);
	}

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tapBG);
		if(loading)
		{
			GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.93f,Screen.width*0.433f,Screen.height*0.08f),"Loading...",skin.customStyles[30]);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width*0.69f,Screen.height*0.945f,Screen.width*0.3f,Screen.height*0.05f),Tap);
		}
	}
}
