/*
 * Runs a timed pickup level. Start resets the scene objects and the shared PlayerPrefs flags, and
 * an intro overlay stays up until Escape or an on-screen button replaces it with an ignition
 * button. Pressing ignition schedules EnableControls, which turns on driving and starts the level
 * timer. Update then checks three landmines against the jeep's distance and walks the pickup
 * sequence driven by time spent in the tagged triggers. Several stages are passed through
 * PlayerPrefs strings rather than fields, so other scripts reading the same keys share this state.
 * OnGUI draws the danger warning and the two buttons from the same flags.
 */
using UnityEngine;

public class ArmyPickingScript3 : MonoBehaviour {

	// Use this for initialization

	
	void Start () { 


		// PlayerPrefs and the flags below carry over between frames and sessions, so every stage
		// flag is put back to its starting value here before the first Update reads it.
		Danger_Bool = false;
		Danger_Bool1 = false;
		Danger_Bool2 = false;




		Ignition_Sound.SetActive(false);


		Heli1.SetActive (false);
		Heli2.SetActive (false);

		ExplosionBool3 = false;
		ExplosionBool4 = false;
		ExplosionBool5 = false;

		EnableMine3 = false;
		EnableMine4 = false;
		EnableMine5 = false;
		Time.timeScale = 1;

		// Resetting "NullBoolean" to "False" matters most: Update forces EngineBool from it every
		// frame, so a stale "True" would skip the intro overlay.
		PlayerPrefs.SetString ("SoundBool", "False");
		PlayerPrefs.SetString ("NullBoolean", "False");
		// The level opens in the typing stage: the overlay is shown and neither the ignition
		// button nor the jeep is available yet.
		AutoTyping.SetActive (true);
		TypingBool = true;
		KeyBool = false;
		EngineBool = false;

		Army_Jeep.SetActive (false);


		EnableMine = false;
		EnableMine1 = false;
		House1.SetActive (true);

		PlayerPrefs.SetString ("HeliAnimtionOn", "False");
		House2.SetActive (true);
		MainTimer = 0;
		DestructionAnimationCamera.SetActive(false);
		DestructionAnimationCamera1.SetActive(false);
		PlayerPrefs.SetString ("CompleteObjectives", "False");


time2 = 0;
time3 = 0;
		ArmyManGlow2.SetActive (false);
		ArmyManGlow3.SetActive (false);
		ArmyManGlow4.SetActive (false);
		ExplosionBool = false;
		ExplosionBool1 = false;

		PlayerPrefs .SetString ("LevelComplete", "False");


		PlayerPrefs.SetString ("StartButton", "False");

		PlayerPrefs.SetString ("Level5Cleared","False");

				MainCamera.SetActive (true);

				ArmyManCamera.SetActive (false);

				HeliTranslateScript.enabled=false;

				Heliwingsrotate.enabled=false;

				ArmyJeepCamera.SetActive (true);

				PlayerPrefs.SetInt("Counter",0);




				time= 0;	
				
				time1 = 0;

				PlayerPrefs.SetString("CanControls","False");

				PlayerPrefs.SetString ("MainCameraMove", "False");
				
				// "EnableBomb" set to "True" arms all three distance-checked mines in Update; it
				// is cleared once any one of them triggers.
				PlayerPrefs.SetString ("EnableBomb","True");
				PlayerPrefs.SetString ("EnableBomb1","True");
				
				Camera.main.fieldOfView=35;

				// Only the first glow point is visible at the start; each pickup trigger reveals
				// the next one.
				GlowPoint1.SetActive(true);
				GlowPoint2.SetActive(false);
				GlowPoint3.SetActive(false);
				GlowPoint4.SetActive(false);

				ArmyMan1.SetActive(false);

				ArmyMan5.SetActive(false);
				ArmyMan6.SetActive(false);
				
				ArmyMan2.SetActive(false);
				ArmyMan3.SetActive(false);
				ArmyMan4.SetActive(false);
				ArmyManJeep1.SetActive(true);
				
		}


	/// <summary>
	/// Seconds accumulated while standing inside the "Majic" trigger; time1, time2 and time3 do the
	/// same for "Majic1", "Majic2" and "Majic3" and drive the pickup branches in Update.
	/// </summary>
	private float time;
		
		private float time1;
		
		private float time2;
		
		private float time3;

	public GUISkin ArmyPickingSkin;

	/// <summary>
	/// Screen size is read once, when the component is constructed, and every GUI rect is scaled
	/// from these two values.
	/// </summary>
	private float SH = Screen.height;

	private float SW = Screen.width;

	public GameObject MainCamera;

	private bool EngineBool;

	public AudioClip GlowPickSound;

	public GameObject ArmyJeepCamera;

	public Helitranslate1 HeliTranslateScript;
	
	public HeliWingsRotate Heliwingsrotate;

	public GameObject ArmyJeep;

	public GameObject ArmyManCamera;

	public GameObject BusEndPoint;

	void Update()
	{






		// Escape does the same as the skip button in OnGUI, so both leave the same state behind.
		if (TypingBool ) 
		{

			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				EngineBool=true;
				KeyBool=true;
				Army_Jeep.SetActive (true);
				TypingBool=false;
			
				PlayerPrefs.SetString("NullBoolean", "True");
			}

				}

		if (TypingBool) 
		{

			AutoTyping.SetActive(true);
		}

		else
		{
			AutoTyping.SetActive(false);
		}

		// The pref, not the fields, is what decides the stage: while it is "True" the jeep stays
		// shown and the ignition button stays available, and EnableControls clearing it hides that
		// button again.
		if(PlayerPrefs.GetString("NullBoolean")=="True")
		{
			TypingBool=false;
			EngineBool=true;
			Army_Jeep.SetActive(true);

		}

		else
		{
			EngineBool=false;

		}


		// A flag set by the timer branches below is turned into one delayed call here and cleared,
		// so the explosion starts 3 seconds after it is raised.
		if (EnableMine) {
						
			Invoke ("EnableExplosion1", 3);
						EnableMine=false;
				}


				// While the flag holds, a new explosion is spawned every frame and each is
				// destroyed after 1 second, until DisableExplosionBool clears the flag and hides
				// the house.
				if (ExplosionBool) {
						
			ExplosionClone = Instantiate (Mine1, HitPoint.transform.position, Quaternion.identity) as GameObject;
			Destroy (ExplosionClone, 1);
						Invoke("DisableExplosionBool",1);

				
				}


		if (EnableMine1) {
			
			Invoke ("EnableExplosion2", 3);
			
			EnableMine1=false;
		}

	
			if (ExplosionBool1) {
			

			ExplosionClone1 = Instantiate (Mine1, HitPoint1.transform.position, Quaternion.identity) as GameObject;
			Destroy (ExplosionClone1, 1);
			Invoke("DisableExplosionBool1",1);
			
			
		}


		// Mine 3 goes off 1 second after the jeep first comes within 5 units of it.
		if (EnableMine3) {
			
			Invoke ("EnableExplosion3", 1);
			EnableMine3=false;
		}
		

		
		
		// The three mine blocks share this one pref, so the mine that trips first clears it and
		// the later blocks, in this frame and after, no longer run; their Danger flags then keep
		// their last values.
		if (PlayerPrefs.GetString ("EnableBomb") =="True") 
		{
			// The jeep is stopped through CanControlScript and this object is nudged up and tilted
			// for the one frame it trips.
			if (Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)<=5){
				EnableMine3=true;
				
				GetComponent<CanControlScript>().Breakfunction();
				this.transform.Translate(0,15*Time.deltaTime,0);
				this.transform.Rotate(0,0,25*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");
			}
			// The sound plays the first time the jeep is within 10 units of a mine, once a level,
			// so shots do not overlap.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)<=10 && !bombsoundbool)
			{ audio.PlayOneShot(BombExplosionSound,2);
				bombsoundbool = true;
			}
			// Both tests include 70, and the second runs later, so at exactly 70 units the warning
			// is on.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)>=70)
			{ Danger_Bool=false;
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)<=70)
			{ Danger_Bool=true;
			}
		}
		
		
		// The flag is cleared at once, so one explosion and destruction prefab spawn and 100
		// health is taken once.
		if (ExplosionBool3) {
			ExplosionBool3 = false;
			
			
			
			ExplosionClone = Instantiate (Mine2, HitPoint3.transform.position, Quaternion.identity) as GameObject;
			Camera.main.fieldOfView=80;
			Destroy (ExplosionClone, 0.5f);
			
			
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt ("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			Invoke("DisableExplosionBool3",0.5f);
			
			
		}
		
		
		//*********************************BOMB 4******************************************************
		
		if (EnableMine4) {
			
			Invoke ("EnableExplosion4", 1);
			EnableMine4=false;
		}
		
		// The same checks as mine 3, for mine 4; they never run if mine 3 has already cleared
		// "EnableBomb" in this frame.
		if (PlayerPrefs.GetString ("EnableBomb") =="True") 
		{
			if (Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)<=5){
				EnableMine4=true;
				
				GetComponent<CanControlScript>().Breakfunction();
				this.transform.Translate(0,15*Time.deltaTime,0);
				this.transform.Rotate(0,0,25*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)<=10 && !bombsoundbool)
			{ audio.PlayOneShot(BombExplosionSound,2);
				bombsoundbool = true;
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)>=70)
			{ Danger_Bool1=false;
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)<=70)
			{ Danger_Bool1=true;
			}
		}
		
		
		if (ExplosionBool4) {
			ExplosionBool4 = false;
			
			
			
			ExplosionClone = Instantiate (Mine2, HitPoint4.transform.position, Quaternion.identity) as GameObject;
			Camera.main.fieldOfView=80;
			Destroy (ExplosionClone, 0.5f);
			
			
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt ("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			Invoke("DisableExplosionBool4",0.5f);
			
			
		}
		
		//*************************BOMBS 5********************************
		
		if (EnableMine5) {
			
			Invoke ("EnableExplosion5", 1);
			EnableMine5=false;
		}
		
		// The same checks again, for mine 5.
		if (PlayerPrefs.GetString ("EnableBomb") =="True") 
		{
			if (Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)<=5){
				EnableMine5=true;
				
				GetComponent<CanControlScript>().Breakfunction();
				this.transform.Translate(0,15*Time.deltaTime,0);
				this.transform.Rotate(0,0,25*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)<=10 && !bombsoundbool)
			{ audio.PlayOneShot(BombExplosionSound,2);
				bombsoundbool = true;
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)>=70)
			{ Danger_Bool2=false;
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)<=70)
			{ Danger_Bool2=true;
			}
		}
		
		
		if (ExplosionBool5) {
			ExplosionBool5 = false;
			
			
			
			ExplosionClone = Instantiate (Mine2, HitPoint5.transform.position, Quaternion.identity) as GameObject;
			Camera.main.fieldOfView=80;
			Destroy (ExplosionClone, 0.5f);
			
			
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt ("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			Invoke("DisableExplosionBool5",0.5f);
			
			
		}
		
		
		// Past 240 the timer runs on its own, because the branches below keep the pref at "False"
		// from then on.
		if (PlayerPrefs.GetString ("StartButton") == "True" || MainTimer > 240) {
			
			MainTimer=MainTimer+Time.deltaTime;
			
			
		}
		
			
					// MainTimer advances while "StartButton" is "True", so pickups pause it, and
					// past 240 on its own, as the branches below clear that pref. The ranges
					// share their edges and are tested in order, so the
					// earlier branch wins, e.g. 246 exactly runs the first camera window.
					if (MainTimer >= 243 && MainTimer <=246) {  
			
						DestructionAnimationCamera.SetActive(true);
						
						DestructionAnimationCamera.transform.Translate(40*Time.deltaTime,0,0);
						
			             MainCamera.SetActive(false);
						
			             EnableMine=true;
						PlayerPrefs.SetString ("CompleteObjectives", "True");
						
						
					}
			
			
			else if (MainTimer >= 246 && MainTimer <= 250) {
						
						DestructionAnimationCamera.SetActive(true);
						
					}
					
					
					else if (MainTimer >= 250 && MainTimer <= 255) {
						
						
						DestructionAnimationCamera.SetActive(false);
						
						DestructionAnimationCamera1.SetActive(true);
						
						DestructionAnimationCamera1.transform.Translate(40*Time.deltaTime,0,0);
						
						MainCamera.SetActive(false);
						
						EnableMine1=true;
						
						
					}
					
					
					else if (MainTimer >= 258) {
						// From 258 on, every frame calls the game-over routine.
						GetComponent<CanControlScript>().CallGameOver();
						
					}
					
					
					else if (MainTimer <= 240) {
						
						// Below 240 the pref is rewritten to "True" each frame, so the timer
						// resumes by itself once the pickup code stops clearing it.
						PlayerPrefs.SetString ("StartButton", "True");
						
						DestructionAnimationCamera.SetActive(false);
						
						MainCamera.SetActive(true);
						
					}
					
					else if (MainTimer >= 240) {
						// Reached for values above 240 that no window above covers, e.g. 241 or
						// 256; the timer still advances there because it is past 240.
						PlayerPrefs.SetString ("StartButton", "False");
					}
					
					


		// The driving component is enabled only while the pref says so; EnableControls is what
		// first sets it.
		if (PlayerPrefs.GetString("CanControls") == "True") 
		{
			CanControls.enabled = true;
		}
		
		else 
		{
			CanControls.enabled = false;
		}
		
				// The pickup stages form one else-if chain, so only the earliest timer at 3
				// seconds or more is acted on; each later trigger clears the earlier timer so the
				// chain moves on.
				if (time >= 3)  
				{
					
			            
					// This branch keeps running every frame until the men reach the end point,
					// since time is only reset on arrival.
					if (Vector3.Distance (ArmyMan1.transform.position, BusEndPoint.transform.position) <= 20) {
							ArmyMan1.SetActive (false);
				PlayerPrefs.SetString("StartButton","True");
							                                     
																 
							ArmyMan3.SetActive (false);
							ArmyMan4.SetActive (false);
								
							ArmyMan2.SetActive (true);
							
							ArmyMan5.SetActive (true);
							ArmyMan6.SetActive (true);
							
							time=0;
								
								
							MainCamera.SetActive(true);
							Camera.main.fieldOfView=35;
							
							ArmyManCamera.SetActive(false);
								
						} else {
							
				
							
				PlayerPrefs.SetString("StartButton","False");
							// The men move at 5 units per second toward the end point; e.g. 100
							// units away takes about 20 seconds, with the timer paused by the pref
							// above.
							ArmyMan1.transform.position = Vector3.MoveTowards (ArmyMan1.transform.position, 
																					BusEndPoint.transform.position, 5 * Time.deltaTime);
							ArmyMan1.animation.Play("Walking");
							ArmyMan1.transform.LookAt (BusEndPoint.transform);
							
							ArmyMan1.SetActive(true);
							
							ArmyMan3.transform.position = Vector3.MoveTowards (ArmyMan3.transform.position, 
																					BusEndPoint.transform.position, 5 * Time.deltaTime);
							ArmyMan3.animation.Play("Walking");
							ArmyMan3.transform.LookAt (BusEndPoint.transform);
							
							ArmyMan3.SetActive(true);
							
							ArmyMan4.transform.position = Vector3.MoveTowards (ArmyMan4.transform.position, 
																					BusEndPoint.transform.position, 5 * Time.deltaTime);
							ArmyMan4.animation.Play("Walking");
							ArmyMan4.transform.LookAt (BusEndPoint.transform);
							
							ArmyMan4.SetActive(true);
							
							MainCamera.SetActive(false);
							
							ArmyManCamera.SetActive(true);
						
						}
			
						// Reached on every frame of this stage, whether the men are still walking
						// or have arrived.
						GlowPoint1.SetActive(false);
				}
				
				
				
					else if (time1 >= 3) {
						
						
						// This stage stays active every frame until entering "Majic2" resets
						// time1.
						GlowPoint2.SetActive(false);
				PlayerPrefs.SetString("StartButton","True");
					Camera.main.fieldOfView=80;	
						ArmyMan2.SetActive (false);
				
				ArmyManGlow2.SetActive(true);
				
				
				
				
			}

			
				
				else if (time2>=3) {
					// This stage stays active until entering "Majic3" resets time2.
					ArmyMan5.SetActive(false);
					
				PlayerPrefs.SetString("StartButton","True");
					GlowPoint3.SetActive(false);
					Camera.main.fieldOfView=80;
					ArmyManGlow3.SetActive(true);
				
				
				
				
			}
					else if (time3>=3 && time3<=5) {
						
						// The final stage covers only 3 to 5 seconds in the last trigger; past 5
						// this branch stops matching.
						ArmyMan6.SetActive(false);
				
						GlowPoint4.SetActive(false);
						Camera.main.fieldOfView=80;
				
				PlayerPrefs.SetString ("StartButton", "False");
				
					
				// The call is scheduled again on every frame inside the window, and each run sets
				// the same pref.
				Invoke("EnableLevelComplete",2);
				PlayerPrefs.SetString ("Level5Cleared" ,"True");
						
					ArmyManGlow4.SetActive(true);
						
				}

		
		
		
		
		
		
		
		


	}
		
		private void EnableLevelComplete()
		{
			// Set 2 seconds after the last pickup, through the Invoke in Update.
			PlayerPrefs.SetString("LevelComplete","True");
			
		}




		


	private void EnableExplosion1()
	{
		
		
		// Raising this flag starts the per-frame explosion loop in Update for the first house.
		ExplosionBool = true;

		EnableMine = false;
	}
	
	
	private void DisableExplosionBool()
	{
		ExplosionBool = false;
		
		// The house is hidden only when the explosion loop ends, 1 second after the last spawn.
		House1.SetActive(false);
	}
	
	//-------------------EXPLOSION 2------------------------
	
	private void EnableExplosion2()
	{
		
		
		ExplosionBool1 = true;
		
		EnableMine1 = false;
	}
	
	private void DisableExplosionBool1()
	{
		// Hides the second house when its explosion loop ends.
		ExplosionBool1 = false;
		
		House2.SetActive(false);
	}
	
	//-------------------EXPLOSION 3------------------------
	
	private void EnableExplosion3()
	{
		
		
		// Turns the delayed request into the one-shot detonation handled in Update, which clears
		// this flag itself.
		ExplosionBool3 = true;
		
		EnableMine3 = false;
	}
	
	private void DisableExplosionBool3()
	{
		ExplosionBool3 = false;
	}
	
	//-------------------EXPLOSION 4------------------------
	
	private void EnableExplosion4()
	{
		
		
		ExplosionBool4 = true;
		
		EnableMine4 = false;
	}
	
	private void DisableExplosionBool4()
	{
		ExplosionBool4 = false;
	}
	
	//-------------------EXPLOSION5------------------------
	
	private void EnableExplosion5()
	{
		
		
		ExplosionBool5 = true;
		
		EnableMine5 = false;
	}
	
	private void DisableExplosionBool5()
	{
		ExplosionBool5 = false;
	}
	
	//-------------------------------------------------------------------

	
	
	public GameObject GlowPoint1;
	public GameObject GlowPoint2;
	public GameObject GlowPoint3;
	public GameObject GlowPoint4;
	
	public GameObject ArmyMan1;
	public GameObject ArmyMan2;
	public GameObject ArmyMan5;
	
	public GameObject ArmyMan6;
	public GameObject ArmyMan3;
	public GameObject ArmyMan4;
	
	/// <summary>
	/// Enabled and disabled each frame from the "CanControls" pref in Update.
	/// </summary>
	public CanControlScript CanControls;

	public GameObject ArmyManJeep1;

	public GameObject DestructionAnimationCamera;
	public GameObject DestructionAnimationCamera1;

	void OnTriggerStay(Collider other)
	{
		
		// Runs each physics step while overlapping a tagged trigger; the timer for that tag grows
		// by the frame time, so about 3 seconds of staying completes a pickup.
		if (other.gameObject.tag == "Majic") 
		{
			// The sound plays only while the timer is still zero, on the first overlapping step;
			// that pickup's timer is reset only when the men arrive.
			if (time == 0)
				audio.PlayOneShot(GlowPickSound,1);
			PlayerPrefs.SetString ("CompleteObjectives", "False");
			
			// Progress is written to the "Counter" prefs, with a fixed value for each tag.
			PlayerPrefs.SetInt("Counter",1);
			PlayerPrefs.SetInt("Counter1",1);
			GlowPoint2.SetActive(true);
			Camera.main.fieldOfView=80;

			GetComponent<CanControlScript>().Breakfunction();
			
			
			time=Time.deltaTime+time;
			
			MainCamera.transform.Rotate(5*Time.deltaTime,0,0);
			
			
			
		}
		
		else if (other.gameObject.tag == "Majic1") 
		{
			if (time1 == 0)
				audio.PlayOneShot(GlowPickSound,1);
			PlayerPrefs.SetString ("StartButton", "False");
			PlayerPrefs.SetString ("CompleteObjectives", "False");
			// Entering this trigger clears the previous stage's timer so the first stage's branch
			// in Update stops matching.
			time=0;
			GlowPoint3.SetActive(true);
			PlayerPrefs.SetInt("Counter",2);
			PlayerPrefs.SetInt("Counter1",7);
			Camera.main.fieldOfView=80;	
			
			time1=Time.deltaTime+time1;
			
			
			
			
			GetComponent<CanControlScript>().Breakfunction();
			
			
		}
		
		
		
		else if (other.gameObject.tag == "Majic2") 
		{
			if (time2 == 0)
				audio.PlayOneShot(GlowPickSound,1);
			PlayerPrefs.SetInt("Counter1",8);
			
			PlayerPrefs.SetString ("CompleteObjectives", "False");
			ArmyMan5.SetActive(false);
			PlayerPrefs.SetString ("StartButton", "False");
			
			// Clears the previous stage's timer so the else-if chain in Update can reach this
			// stage.
			time1=0;
			
			GlowPoint4.SetActive(true);
			
			time2=Time.deltaTime+time2;
			
			GetComponent<CanControlScript>().Breakfunction();
			
			PlayerPrefs.SetInt("Counter",3);
		}
		
		else if (other.gameObject.tag == "Majic3") 
		{
			if (time3 == 0)
				audio.PlayOneShot(GlowPickSound,1);
			PlayerPrefs.SetString ("StartButton", "False");
			PlayerPrefs.SetString ("CompleteObjectives", "True");
			ArmyMan6.SetActive(false);
			GetComponent<CanControlScript>().Breakfunction();
			time2=0;
			// Only the last trigger sets "CompleteObjectives" to "True"; the earlier ones set it
			// back to "False".
			time3=Time.deltaTime+time3;
		}
		
		
		
		
	}

	public GameObject AlaramSound;
	public GameObject Mine1;
	public GameObject Mine2;

	private GameObject ExplosionClone;
	private GameObject ExplosionClone1;

	private bool ExplosionBool;
	private bool ExplosionBool1;

	private bool ExplosionBool3;
	private bool ExplosionBool4;
	private bool ExplosionBool5;

	private bool EnableMine3;
	private bool EnableMine4;
	private bool EnableMine5;

	public GameObject HitPoint3;
	public GameObject HitPoint4;
	public GameObject HitPoint5;
	
	
	public GameObject ArmyJeepDestructionPrefab;
	
	public GameObject ArmyJeepGameObject;
	
	public GameObject ExplosionEndPoint;
	
	public AudioClip BombExplosionSound;

	public GameObject HitPoint;
	public GameObject HitPoint1;

	private bool EnableMine;
	private bool EnableMine1;

	public GameObject ArmyManGlow2;
	public GameObject ArmyManGlow3;
	public GameObject ArmyManGlow4;

	/// <summary>
	/// Seconds since the level timer started; the windows in Update from 240 to 258 are read
	/// against it.
	/// </summary>
	private float MainTimer;

	public GameObject House1;

	public GameObject House2;

	public GameObject AutoTyping;

	/// <summary>
	/// True only during the intro stage; both ways of leaving it set it false together with
	/// "NullBoolean".
	/// </summary>
	private bool TypingBool;

	public GameObject Army_Jeep;
	public GameObject Ignition_Sound;

	private Vector2 pivotPoint; 
	
	/// <summary>
	/// Accumulated rotation in degrees applied to all GUI drawn after the pivot is set.
	/// </summary>
	private float rotAngle = 0; 

	private bool KeyBool;
	
	public GameObject Heli1;
	public GameObject Heli2;

	private bool Danger_Bool;
	
	private bool Danger_Bool1;

	private bool Danger_Bool2;
	/// <summary>
	/// Never reset in the shown code, so the warning sound plays at most once per loaded level
	/// across all three mines.
	/// </summary>
	private bool bombsoundbool;

	public Texture Danger_texture;

	void OnGUI()
	{

		// Drawn at a fixed fraction of the screen: on 1920 by 1080 the rect is x 96, y 432, 192
		// wide, 172.8 high.
		if (Danger_Bool || Danger_Bool1 || Danger_Bool2) {
			GUI.DrawTexture (new Rect (SW * 0.05f, SH * 0.4f, SW * 0.1f, SH * 0.16f), Danger_texture);
		}

		GUI.skin = ArmyPickingSkin; 

		pivotPoint = new Vector2 (SW * 0.15f, SH * 0.7f); 
		
		// The rotation covers everything drawn after this line, including the skip button below.
		GUIUtility.RotateAroundPivot (rotAngle, pivotPoint); 


		if (EngineBool) {

			// The button's corner sits 25 pixels up and left of the pivot; on 1920 by 1080 that is
			// x 263, y 731, 288 by 151.2.
			if (GUI.Button (new Rect (SW * 0.15f-25, SH * 0.7f-25, SW * 0.15f, SH * 0.14f), string.Empty, ArmyPickingSkin.customStyles [20])) {
	
				// Each press turns the GUI by another -90 degrees, so two presses give -180.
				rotAngle -= 90; 
			
			
				KeyBool = false;
				Ignition_Sound.SetActive (true);
				// Controls arrive 1 second after the press, while the ignition sound object plays.
				Invoke("EnableControls",1);
		
				PlayerPrefs.SetString ("SoundBool", "True");
			}
			}

		
		
		if (TypingBool) {
			
			
				
				// Same effect as Escape in Update.
				if (GUI.Button (new Rect (SW * 0.05f, SH * 0.8f, SW * 0.18f, SH * 0.12f), string.Empty, ArmyPickingSkin.customStyles [25])) {
		
						EngineBool=true;

						KeyBool=true;
				
					Army_Jeep.SetActive(true);
						
						TypingBool=false;
						
						PlayerPrefs.SetString("NullBoolean", "True");
						
				}



		}





		


		if (KeyBool) {

				
		}

		
		
		
		  }
	
	
	
	
	private void EnableControls()
	{

		

		// Starts the helicopters, the level timer and driving together, once the ignition delay
		// has passed.
		Heli1.SetActive (true);
		Heli2.SetActive (true);

		PlayerPrefs.SetString ("StartButton", "True");
		PlayerPrefs.SetString("CanControls","True");


				EngineBool = false;
		// Clearing this pref makes Update keep EngineBool false from the next frame, which removes
		// the ignition button.
		PlayerPrefs.SetString("NullBoolean", "False");
		

		
	}

	
}
