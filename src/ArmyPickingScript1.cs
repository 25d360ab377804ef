/*
 * Runs one level's scripted sequence on the vehicle it is attached to: an intro typing screen, a
 * key-turn ignition, two mines, and two glow zones that each start a soldier walking to a bus
 * point. Start resets a set of PlayerPrefs string flags ("True"/"False") and the scene objects.
 * Update then reads those flags every frame, so PlayerPrefs is the state shared by Update, OnGUI
 * and the delayed Invoke callbacks. Control passes from typing to the ignition button to
 * EnableControls, which turns on CanControlScript, while trigger contact feeds the timers that
 * start the walks.
 */
using UnityEngine;
using System.Timers;

public class ArmyPickingScript1 : MonoBehaviour {


	public GameObject GlowPoint1;
	public GameObject GlowPoint2;
	public GameObject ArmyMan1;
	public GameObject ArmyMan2;
	public GameObject ArmyManJeep1;
	/// <summary>
	/// Seconds spent inside the "Majic" trigger, summed in OnTriggerStay; at 3 or more, Update runs
	/// the first walk. time1 does the same for "Majic1".
	/// </summary>
	float time;
	float time1;
	/// <summary>
	/// Screen size is read once when the component is created, and every OnGUI rectangle is a
	/// fraction of these values.
	/// </summary>
	float SH = Screen.height;
	float SW = Screen.width;
	public GUISkin ArmyPickingSkin;
	public GameObject MainCamera;
	public CanControlScript CanControls;
	bool EngineBool ;
	public AudioClip GlowPickSound;
	public GameObject ArmyJeepCamera1;
	public GameObject ArmyMan3;
	public GameObject ArmyJeep;

	public GameObject ArmyManCamera;
	public GameObject BusEndPoint; 
	public GameObject BusEndPoint1;

	public GameObject AlaramSound;
	public GameObject Mine1;
	GameObject  ExplosionClone;
	GameObject  ExplosionClone1;
	bool ExplosionBool;
	bool ExplosionBool1;
	public GameObject HitPoint;
	public GameObject HitPoint1;
	bool EnableMine;
	bool EnableMine1;
	public CameraShake CameraShakeScript;
	public AudioClip BombExplosionSound;

	public GameObject AutoTyping;

	bool TypingBool;
	public GameObject Army_Jeep;
	public GameObject Ignition_Sound;
	private Vector2 pivotPoint;
	private float rotAngle;
	bool KeyBool;
	public GameObject ArmyJeepDestructionPrefab;
	public GameObject ArmyJeepGameObject;
	public GameObject ExplosionEndPoint;
	bool bombsoundbool;
	public Texture Danger_texture;
	bool Danger_Bool;
	bool Danger_Bool1;
	void Start()
	{
		// Resets every flag so the level starts from the typing screen with controls off, since
		// PlayerPrefs values persist between runs; timeScale 1 keeps deltaTime movement and Invoke
		// delays running.
		Danger_Bool = false;
		Danger_Bool1 = false;
		Time.timeScale = 1;
		bombsoundbool  = false;
		AutoTyping.SetActive (true);
		Ignition_Sound.SetActive (false);
		KeyBool = false;
		TypingBool = true;
		PlayerPrefs.SetString ("SoundBool", "False");
		PlayerPrefs.SetString ("NullBoolean", "False");
		EngineBool = false;
		Army_Jeep.SetActive (false);
		CameraShakeScript.enabled = false;
		PlayerPrefs.SetString ("Level2Cleared","False");
		PlayerPrefs.SetString ("HeliAnimtionOn","False");
		PlayerPrefs.SetString ("StartButton","False");
		PlayerPrefs.SetString ("CompleteObjectives","False");
		PlayerPrefs.SetString ("LevelComplete","False");
		ArmyMan3.SetActive (false);
		ExplosionBool = false;
		EnableMine = false;
		ExplosionBool1 = false;
		EnableMine1 = false;
		PlayerPrefs.SetString ("EnableBomb","True");
		MainCamera.SetActive (true);
		ArmyManCamera.SetActive (false);
		ArmyJeepCamera1.SetActive (false);
		PlayerPrefs.SetInt ("Counter",0);
		time = 0;
		time1 = 0;
		PlayerPrefs.SetString ("CanControls","False");
		PlayerPrefs.SetString ("MainCameraMove","False");
		Camera.main.fieldOfView = 35;
		CanControls.enabled = false;
		GlowPoint1.SetActive (true);
		GlowPoint2.SetActive (false);
		ArmyMan1.SetActive (false);
		ArmyMan2.SetActive (false);
		ArmyManJeep1.SetActive (true);
	}

	// Update is called once per frame
	void Update () {

		// Escape skips the typing intro, doing the same as the skip button in OnGUI.
		if (TypingBool && Input.GetKeyDown (KeyCode.Escape)) {
			EngineBool = true;
			KeyBool = true;
			Army_Jeep.SetActive (true );
			TypingBool = false;
			PlayerPrefs.SetString ("NullBoolean","True");
		}
		if (TypingBool) {
			AutoTyping.SetActive (true);
		} else {
			AutoTyping.SetActive (false);
		}
		
		// While NullBoolean is "True" (typing done, engine not yet started) the ignition button
		// stays shown; EnableControls clears it, which hides the button from the next frame.
		if ( PlayerPrefs.GetString ("NullBoolean") == "True" ){
			TypingBool = false ;
			EngineBool = true ;
			Army_Jeep.SetActive (true );
		}
		else
		{
			EngineBool = false ;
		}


		// The component is switched from the flag every frame, so driving only starts once
		// EnableControls has written "True".
		if (PlayerPrefs.GetString ("CanControls") == "True") {
			CanControls .enabled  = true ;
		}
		else
		{
			CanControls .enabled  = false  ;
		}


		// Set on the frame the jeep reaches the mine; it is cleared here, so only one delayed
		// explosion is queued.
		if (EnableMine)
		{

			Invoke ("EnableExplosion",1.0f); 
			EnableMine = false ;
		}
		// Both mine blocks test the same EnableBomb flag. Whichever mine is reached first within 5
		// units clears it, and the other can no longer fire; the danger flags then keep their last
		// value.
		if (PlayerPrefs.GetString ("EnableBomb") == "True")
		{
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint .transform.position) <= 5.0f)
			{
				EnableMine = true ;
				GetComponent<CanControlScript >(). Breakfunction();
				// Nudges this object up 15 units/s and rolls it 25 deg/s for one frame, e.g. 0.25
				// units and about 0.4 degrees at 60 fps.
				transform .Translate ( 0.0f , ( 15f ) * Time.deltaTime , 0.0f  );
				transform .Rotate ( 0.0f , 0.0f , ( 25f ) * Time.deltaTime );
				PlayerPrefs.SetString ("EnableBomb","False");
			}

			// This range contains the 5-unit trigger. The sound plays the first time the jeep is
			// within 10 units of a mine, once a level, not on every frame.
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint .transform.position) <= 10.0f && !bombsoundbool)
			{
				audio.PlayOneShot  (BombExplosionSound ,2.0f);
				bombsoundbool = true ;
			}
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint .transform.position) >= 100.0f)
			{
				Danger_Bool = false;
			}

			// At exactly 100 units both tests pass; this later one wins, so the warning shows.
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint .transform.position) <= 100.0f)
			{
				Danger_Bool  = true ;
			}




		}
		// The flag is cleared at once, so one explosion and wreck spawn and 100 health is taken
		// once; DisableExplosionBool ends the camera shake a second later.
		if (ExplosionBool)
		{
			ExplosionBool = false ;
			ExplosionClone = Instantiate (Mine1,HitPoint .transform.position,Quaternion .identity) as GameObject ;
			Camera.main.fieldOfView = 80 ;
			Destroy (ExplosionClone ,1);
			Instantiate (ArmyJeepDestructionPrefab ,ExplosionEndPoint .transform.position,Quaternion .identity );
			ArmyJeepGameObject .SetActive (false);
			// Health stored in PlayerPrefs drops by 100, e.g. 150 becomes 50.
			PlayerPrefs .SetInt ("PlayerHealth",PlayerPrefs .GetInt ("PlayerHealth")-100 );
			Handheld.Vibrate ();
			CameraShakeScript.enabled = true;
			Invoke ("DisableExplosionBool",1.0f);
		}





		if (EnableMine1)
		{
			
			Invoke ("EnableExplosionBool1",1.0f); 
			EnableMine1 = false ;
		}
		if (PlayerPrefs.GetString ("EnableBomb") == "True")
		{
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint1 .transform.position) <= 5.0f)
			{
				EnableMine1 = true ;
				GetComponent<CanControlScript >(). Breakfunction();
				transform .Translate ( 0.0f , ( 15f ) * Time.deltaTime , 0.0f  );
				transform .Rotate ( 0.0f , 0.0f , ( 25f ) * Time.deltaTime );
				PlayerPrefs.SetString ("EnableBomb","False");
			}
			
			// bombsoundbool is shared with the first mine, so the warning sound plays for
			// whichever mine is approached first, not once per mine.
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint1 .transform.position) <= 10.0f && !bombsoundbool)
			{
				audio.PlayOneShot  (BombExplosionSound ,2.0f);
				bombsoundbool = true ;
			}
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint1 .transform.position) >= 100.0f)
			{
				Danger_Bool1 = false;
			}
			
			if (Vector3.Distance (ArmyJeep.transform.position ,HitPoint1 .transform.position) <= 100.0f)
			{
				Danger_Bool1  = true ;
			}
			
			
			
			
		}
		// Same sequence as the first mine's explosion, but centred on HitPoint1; the wreck still
		// appears at ExplosionEndPoint.
		if (ExplosionBool1)
		{
			ExplosionBool1 = false ;
			ExplosionClone = Instantiate (Mine1,HitPoint1 .transform.position,Quaternion .identity) as GameObject ;
			Camera.main.fieldOfView = 80 ;
			Destroy (ExplosionClone ,1);
			Instantiate (ArmyJeepDestructionPrefab ,ExplosionEndPoint .transform.position,Quaternion .identity );
			ArmyJeepGameObject .SetActive (false);
			PlayerPrefs .SetInt ("PlayerHealth",PlayerPrefs .GetInt ("PlayerHealth")-100 );
			Handheld.Vibrate ();
			CameraShakeScript.enabled = true;
			Invoke ("DisableExplosionBool1",1.0f);
		}
		///---------------------- GlowScene1 --------------------

		if (time >= 3)
		{
			// Each frame walks ArmyMan1 towards BusEndPoint at 5 units/s until it is within 10
			// units. It then swaps in ArmyMan2 and resets time, so this block stops.
			if (Vector3.Distance (ArmyMan1 .transform.position ,BusEndPoint .transform.position) <= 10.0f)
			{
				ArmyMan1.SetActive (false );
				PlayerPrefs.SetString ("StartButton","True");
				ArmyMan2.SetActive (true);
				time = 0;
				MainCamera .SetActive (true);
				Camera.main.fieldOfView = 35;

				ArmyManCamera.SetActive (false) ;
			}
			
			else
			{
				PlayerPrefs.SetString ("StartButton","False");
				ArmyMan1.transform.position = Vector3.MoveTowards (ArmyMan1.transform.position ,BusEndPoint  .transform.position,5.0f * Time.deltaTime);
				ArmyMan1.animation.Play ("Walking");
				ArmyMan1.transform.LookAt (BusEndPoint .transform);
				ArmyMan1.SetActive (true );	
				MainCamera.SetActive (false);
				ArmyManCamera.SetActive (true) ;	
			}


			GlowPoint1 .SetActive (false );
		}		
			else if (time1 >= 3)
		{

			// Only runs while time is below 3; "Majic1" contact zeroes time, which lets this
			// branch take over. ArmyMan3 walks to BusEndPoint1 and, within 10 units, the level is
			// marked complete.
			GlowPoint2.SetActive (false);
			ArmyMan3.SetActive (true);
			PlayerPrefs.SetString ("StartButton","False");
			ArmyMan3.transform.position = Vector3.MoveTowards (ArmyMan3.transform.position ,BusEndPoint1  .transform.position,5.0f * Time.deltaTime);
			ArmyMan3.animation.Play ("Walking");
			ArmyMan3.transform.LookAt (BusEndPoint1.transform);
			if (Vector3.Distance (ArmyMan3 .transform.position ,BusEndPoint1.transform.position) <= 10.0f) 
			{
				PlayerPrefs.SetString ("LevelComplete","True");
				PlayerPrefs.SetString ("Level2Cleared","True");
				MainCamera .SetActive (true);
				ArmyManCamera.SetActive (false); 
			}
			ArmyJeepCamera1.SetActive (true);
			MainCamera .SetActive (false);
			
		}
		
		
	}
	void EnableExplosionBool()
	{
		ExplosionBool = true ;
		EnableMine = false ;
	}
	/// <summary>
	/// Invoked one second after the first mine's explosion to stop the camera shake.
	/// </summary>
	void DisableExplosionBool() 
	{
		ExplosionBool = false ;
		CameraShakeScript.enabled = false;
		
	}
	/// <summary>
	/// Invoked one second after the jeep reaches HitPoint1; the next Update then plays the second
	/// mine's explosion.
	/// </summary>
	void EnableExplosionBool1()
	{
		ExplosionBool1 = true ;
		EnableMine1 = false ;
	}
	void DisableExplosionBool1() 
	{
		ExplosionBool1 = false ;
		CameraShakeScript.enabled = false;
		
	}
	/// <summary>
	/// Called every physics step while the colliders overlap, so time and time1 count seconds of
	/// contact. The pick sound plays only on the first step, while the counter is still 0.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "Majic")
		{
			PlayerPrefs.SetInt ("Counter",1);
						PlayerPrefs.SetInt ("Counter1",1);
						if (time == 0)
							audio.PlayOneShot (GlowPickSound,1.0f);
			GlowPoint2.SetActive (true);
			Camera.main.fieldOfView = 60;
			GetComponent<CanControlScript >(). Breakfunction();
			time = Time.deltaTime + time;
			// Pitches the main camera 5 degrees per second of contact, about 15 degrees by the
			// 3-second mark.
			MainCamera.transform.Rotate (5.0f * Time.deltaTime , 0.0f,0.0f);
		}
		else if (other.gameObject.tag == "Majic1")
		{
			time = 0;
			Camera.main.fieldOfView = 60;
			if (time1 == 0)
				audio.PlayOneShot (GlowPickSound,1.0f);
			time1 = Time.deltaTime + time1;
			GetComponent<CanControlScript >(). Breakfunction();
		}
	}
	/// <summary>
	/// Target of the delayed Invoke for the first mine; the explosion itself is played in the next
	/// Update.
	/// </summary>
	void EnableExplosion()
	{
		ExplosionBool = true ;
		EnableMine = false ;
	}
	void OnGUI()
	{	
		GUI.skin = ArmyPickingSkin;
		if (Danger_Bool || Danger_Bool1 ) {
			// On a 1920x1080 screen this draws at (96, 432), sized 192x172.8.
			GUI.DrawTexture (new Rect(SW * 0.05f, SH *0.4f, SW*0.1f, SH* 0.16f), Danger_texture);
		}
		pivotPoint = new Vector2(( SW * 0.15f), (SH*0.7f) );
		// Rotates all GUI drawn after this call about the key's centre, (288, 756) at 1920x1080.
		// Each ignition press subtracts 90 from rotAngle, a quarter turn.
		GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);
		// The button origin is offset 25 px up and left from the pivot, e.g. (263, 731) at
		// 1920x1080.
		if (EngineBool && GUI.Button(new Rect(( SW * 0.15f-25), (SH*0.7f -25), SW*0.15f, SH* 0.14f),string.Empty, ArmyPickingSkin.customStyles[20])) 
		{
			rotAngle-=90;				
			KeyBool = false ;
			Ignition_Sound.SetActive(true );
			// Controls are enabled one second later, after the ignition sound has started.
			Invoke ("EnableControls",1);
			PlayerPrefs.SetString ("SoundBool","True");
		}
		if (TypingBool && GUI.Button(new Rect(SW * 0.05f, SH *0.8f, SW*0.18f, SH* 0.12f), string.Empty, ArmyPickingSkin.customStyles[25])) {
			EngineBool = true;
			KeyBool = true;
			Army_Jeep.SetActive (true );
			TypingBool = false;
			PlayerPrefs.SetString ("NullBoolean","True");

		}
	}

	void EnableControls ()
	{
		PlayerPrefs.SetString ("StartButton","True");
		PlayerPrefs.SetString ("CanControls","True");
		EngineBool = false ; 
		PlayerPrefs .SetString ("NullBoolean", "False");
	}

} 
