/*
 * Runs one level in which the player drives a jeep through a chain of glowing pickup zones,
 * soldiers walk to a bus, and two buried mines can blow up the jeep. Start resets the scene
 * objects and a set of PlayerPrefs flags. After that, Update, OnTriggerStay, OnGUI and several
 * Invoke callbacks pass state to each other, and to other scripts, mostly through those
 * PlayerPrefs keys and a few private booleans. The trigger handler grows one of four timers while
 * the jeep stays in a tagged zone, and Update reads those timers to move through the pickup
 * phases. A mine blast is staged across frames: a proximity check, then a one-second Invoke, then
 * a single spawn of the explosion.
 */
using UnityEngine;

public class ArmyPickingScript2 : MonoBehaviour {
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
	public CanControlScript CanControls;
	public GameObject ArmyManJeep1;
	private float time;
	private float time1;
	private float time2;
	private float time3;
	public GUISkin ArmyPickingSkin;
	public GameObject MainCamera;
	private bool EngineBool;
	public AudioClip GlowPickSound;
	public GameObject HeliAnimationCamera;
	public GameObject ArmyJeepCamera;
	public Helitranslate1 HeliTranslateScript;
	public HeliWingsRotate Heliwingsrotate;
	public GameObject ArmyJeep;
	/// <summary>
	/// Field initializers read the screen size once, when the component is created, so the OnGUI
	/// layout uses these cached values rather than the current size each frame.
	/// </summary>
	float SH = Screen.height;
	float SW = Screen.width;
	public GameObject ArmyManCamera;
	public GameObject BusEndPoint;
	public GameObject AlaramSound;
	public GameObject Mine1;
	GameObject ExplosionClone;
	GameObject ExplosionClone1;
	bool ExplosionBool;
	bool ExplosionBool1;
	public GameObject HitPoint;
	public GameObject HitPoint1;
	bool EnableMine;
	bool EnableMine1;
	public GameObject ArmyManGlow2;
	public GameObject ArmyManGlow3;
	public GameObject ArmyManGlow4;
	public CameraShake CameraShakeScript;
	public AudioClip BombExplosionSound;
	public GameObject AutoTyping;
	bool TypingBool;
	public GameObject Army_Jeep;
	public GameObject Ignition_Sound;
	Vector2 pivotPoint;
	float rotAngle;
	bool KeyBool;
	public GameObject ArmyJeepDestructionPrefab;
	public GameObject ArmyJeepGameObject;
	public GameObject ExplosionEndPoint;
	bool Danger_Bool;
	bool Danger_Bool1;
	bool bombsoundbool;
	public Texture Danger_texture;
	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs values persist between runs, so each flag this level reads is overwritten
		// here. PlayerHealth is not reset, and the mines subtract from whatever value is stored.
		Ignition_Sound.SetActive(false);
		Danger_Bool=false;
		Danger_Bool1=false;
		// Restores normal speed, because the deltaTime timers, the MoveTowards walking and the
		// Invoke delays all scale with Time.timeScale.
		Time.timeScale=1;
		KeyBool=false;
		AutoTyping.SetActive(true);
		TypingBool=true;
		EngineBool=false;
		Army_Jeep.SetActive(false);
		EnableMine=false;
		EnableMine1=false;
		time2=0;
		PlayerPrefs.SetString ("SoundBool","False");
		PlayerPrefs.SetString ("NullBoolean","False");
		time3=0;
		PlayerPrefs.SetString("HeliAnimtionOn","False");
		PlayerPrefs.SetString("Level3Cleared","False");
		CameraShakeScript.enabled=false;
		ArmyManGlow2.SetActive(false);
		ArmyManGlow3.SetActive(false);
		ArmyManGlow4.SetActive(false);
		ExplosionBool=false;
		ExplosionBool1=false;
		PlayerPrefs.SetString("LevelComplete","False");
		PlayerPrefs.SetString("StartButton","False");
		MainCamera.SetActive(true);
		ArmyManCamera.SetActive(false);
		HeliTranslateScript.enabled=false;
		Heliwingsrotate.enabled=false;
		ArmyJeepCamera.SetActive(true);
		HeliAnimationCamera.SetActive(false);
		PlayerPrefs.SetInt("Counter",0);
		time=0;
		time1=0;
		PlayerPrefs.SetString("CanControls","False");
		PlayerPrefs.SetString("MainCameraMove","False");
		PlayerPrefs.SetString("EnableBomb","True");
		PlayerPrefs.SetString("EnableBomb1","True");
		Camera.main.fieldOfView=35;
		GlowPoint1.SetActive(true);
		GlowPoint2.SetActive(false);
		GlowPoint3.SetActive(false);
		GlowPoint4.SetActive(false);
		ArmyMan1.SetActive(false);
		ArmyMan2.SetActive(false);
		ArmyMan5.SetActive(false);
		ArmyMan6.SetActive(false);
		ArmyMan3.SetActive(false);
		ArmyMan4.SetActive(false);
		ArmyManJeep1.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{


		// Escape skips the typing intro with the same effects as the typing button in OnGUI.
		if(TypingBool)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				EngineBool=true;
				KeyBool=true;
				Army_Jeep.SetActive(true);
				TypingBool=false;
				PlayerPrefs.SetString("NullBoolean","True");
			}
		}
		if(TypingBool)
		{
			AutoTyping.SetActive(true);
		}
		else
		{
			AutoTyping.SetActive(false);
		}
		// NullBoolean decides EngineBool every frame, so the ignition button stays drawn while the
		// key is True. EnableControls sets the key back to False, which hides the button from the
		// next frame on.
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
		//Bomb Blasting

		if(EnableMine)
		{
			// The next frame after the proximity hit schedules EnableExplosion one second later.
			// EnableMine is cleared at once so only one Invoke is queued.
			Invoke("EnableExplosion",1);
			EnableMine=false;
		}


		// Both mines share the EnableBomb key. The block that sets it to False also makes the
		// second mine's check fail later in the same frame, so at most one mine goes off per
		// level.
		if(PlayerPrefs.GetString("EnableBomb")=="True")
		{
			// Within 5 units the jeep is stopped through Breakfunction, and this object is nudged
			// once. At 60 fps that is 15/60 = 0.25 units up and about 0.42 degrees of turn, since
			// EnableBomb turns False right after.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position)<=5)
			{
				EnableMine=true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15*Time.deltaTime,0);
				transform.Rotate(0,0,25*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");


			}
			// The explosion sound plays the first time the jeep comes within 10 units, once a
			// level, so it does not stack for each frame spent within range.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position)<=10 && !bombsoundbool)
			{
				audio.PlayOneShot( BombExplosionSound,2.0F);
				bombsoundbool=true;

			}
			// The warning flag is set within 70 units and cleared beyond that. At exactly 70 both
			// tests pass and the later one leaves it True. The flag is only refreshed while
			// EnableBomb is True.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position)>=70)
			{
				Danger_Bool=false;

			}
		    if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position)<=70)
			{
			Danger_Bool=true;

				
			}
		}
		// The flag is cleared at once, so one mine clone and jeep wreck spawn and 100 health is
		// removed once; DisableExplosionBool ends the camera shake a second later.
		if(ExplosionBool)
		{
			ExplosionBool=false;
			
			ExplosionClone = Instantiate(Mine1, HitPoint.transform.position, Quaternion.identity) as GameObject;
			
			Camera.main.fieldOfView=80;
			Destroy(ExplosionClone,1);
			
			Instantiate(ArmyJeepDestructionPrefab, ExplosionEndPoint.transform.position, Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			// Health can go negative; no lower bound is applied here.
			PlayerPrefs.SetInt("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			
			Handheld.Vibrate ();
			CameraShakeScript.enabled=true;
			Invoke("DisableExplosionBool",1);
			
		}
		// The second mine repeats the same staged sequence at HitPoint1 with its own flags and
		// callbacks. It shares bombsoundbool, so the sound plays once, for whichever mine is
		// neared first.
		if(EnableMine1)
		{
			Invoke("EnableExplosion1",1);
			EnableMine1=false;
		}
		
	   if(PlayerPrefs.GetString("EnableBomb")=="True")
		{
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position)<=5)
			{
				EnableMine1=true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15*Time.deltaTime,0);
				transform.Rotate(0,0,25*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");
				
				
			} 
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position)<=10 && !bombsoundbool)
			{
				audio.PlayOneShot( BombExplosionSound,2.0F);
				bombsoundbool=true;

			} 
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position)>=70)
		     {
			    Danger_Bool1=false;
		     }
		    if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position)<=70)
		   {
			 Danger_Bool1=true;
		    }
			
		}
		if(ExplosionBool1)
		{
			ExplosionBool1=false;
			
			// Reuses the ExplosionClone field; this clone is also destroyed after one second.
			ExplosionClone = Instantiate(Mine1, HitPoint1.transform.position, Quaternion.identity) as GameObject;
			
			Camera.main.fieldOfView=80;
			Destroy(ExplosionClone,1);
			
			Instantiate(ArmyJeepDestructionPrefab, ExplosionEndPoint.transform.position, Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			
			Handheld.Vibrate ();
			CameraShakeScript.enabled=true;
			Invoke("DisableExplosionBool1",1);
			
		}
		//End of Mine Blast
		
	
		if(PlayerPrefs.GetString("CanControls")=="True")
		{
			// Driving input follows the CanControls key each frame, so it stays off until
			// EnableControls sets the key after the ignition click.
			CanControls.enabled=true;
		}

		else
		{
			CanControls.enabled=false;
		}
		//Position Validation
		if(time>=3)
		{
			// The phases form an else-if chain in the priority order time, time1, time2, time3, so
			// only one runs per frame. Each later trigger zone resets the previous timer, which
			// ends the earlier phase. Once time reaches 3, soldier 1 is checked against
			// BusEndPoint; on arrival, soldiers 1, 3 and 4 swap for 2, 5 and 6, and time returns
			// to 0.
			if(Vector3.Distance(ArmyMan1.transform.position,BusEndPoint.transform.position)<=10)
			{
			ArmyMan1.SetActive(false);
			ArmyMan3.SetActive(false);
			ArmyMan4.SetActive(false);
				PlayerPrefs.SetString("StartButton","True");
			ArmyMan2.SetActive(true);
			ArmyMan5.SetActive(true);
			ArmyMan6.SetActive(true);
			time=0;
			MainCamera.SetActive(true);
			Camera.main.fieldOfView=35;
			ArmyManCamera.SetActive(false);
			}

			else
			{
				PlayerPrefs.SetString("StartButton","False");
			ArmyMan1.SetActive(true);
			ArmyMan3.SetActive(true);
			ArmyMan4.SetActive(true);
			// All three soldiers move 5 units per second, but only soldier 1's distance ends the
			// walk. At that point all three are hidden together.
			ArmyMan1.transform.position=Vector3.MoveTowards(ArmyMan1.transform.position,BusEndPoint.transform.position,5*Time.deltaTime);
			ArmyMan1.animation.Play("Walking");
			ArmyMan1.transform.LookAt(BusEndPoint.transform);
			ArmyMan1.SetActive(true);
			ArmyMan3.transform.position=Vector3.MoveTowards(ArmyMan3.transform.position,BusEndPoint.transform.position,5*Time.deltaTime);
			ArmyMan3.animation.Play("Walking");
			ArmyMan3.transform.LookAt(BusEndPoint.transform);
			ArmyMan3.SetActive(true);
			ArmyMan4.transform.position=Vector3.MoveTowards(ArmyMan4.transform.position,BusEndPoint.transform.position,5*Time.deltaTime);
			ArmyMan4.animation.Play("Walking");
			ArmyMan4.transform.LookAt(BusEndPoint.transform);
			ArmyMan4.SetActive(true);
			MainCamera.SetActive(false);
			ArmyManCamera.SetActive(true);
			}
			
			GlowPoint1.SetActive(false);
	 		
		}
	
		else if(time1>=3)
		{
			
				GlowPoint2.SetActive(false);
			PlayerPrefs.SetString("StartButton","True");
				ArmyMan2.SetActive(false);
				ArmyManGlow2.SetActive(true);
			Camera.main.fieldOfView=35;

		}
		else if(time2>=3)
		{
			PlayerPrefs.SetString("StartButton","True");
			ArmyMan5.SetActive(false);
			GlowPoint3.SetActive(false);
			ArmyManGlow4.SetActive(true);
			Camera.main.fieldOfView=35;

		}
		else if(time3>=5)
		{
			// The last zone needs 5 seconds instead of 3. While time3 stays at or above 5,
			// EnableLevelComplete is queued again every frame, and each call sets the same key two
			// seconds later.
			PlayerPrefs.SetString("StartButton","False");
			ArmyMan6.SetActive(false);
			PlayerPrefs.SetString("Level3Cleared","True");
			Invoke("EnableLevelComplete",2f);
			Camera.main.fieldOfView=35;
			GlowPoint4.SetActive(false);
			ArmyManGlow3.SetActive(true);

			
		}


	}
	void EnableLevelComplete()
	{
		PlayerPrefs.SetString("LevelComplete","True");
	}
	void EnableExplosion()
	{
		// Makes the next Update spawn the blast for the first mine.
		ExplosionBool=true;
		EnableMine=false;
	}
	void DisableExplosionBool()
	{
		// Ends the camera shake one second after the blast started it.
		ExplosionBool=false;
		CameraShakeScript.enabled=false;
	}
	void EnableExplosion1()
	{
		ExplosionBool1=true;
		EnableMine1=false;
	}
	void DisableExplosionBool1()
	{
		ExplosionBool1=false;
		CameraShakeScript.enabled=false;
	}
	void OnTriggerStay(Collider other)
	{
		// Unity calls this on every physics step while the jeep stays in a tagged zone, and
		// Time.deltaTime there is the fixed step. With the default 0.02-second step, a zone needs
		// 150 steps to reach 3 seconds. The pick sound plays only on the step where that zone's
		// timer is still 0.
		if(other.gameObject.tag=="Majic")
		{PlayerPrefs.SetInt("Counter",1);
			PlayerPrefs.SetInt("Counter1",1);
			if(time==0)
				audio.PlayOneShot( GlowPickSound,1.0F);
			GlowPoint2.SetActive(true);
			Camera.main.fieldOfView=70;
			GetComponent<CanControlScript>().Breakfunction();
			time=Time.deltaTime+time;
		}
		else if(other.gameObject.tag=="Majic1")
		{
			if(time1==0)
				audio.PlayOneShot( GlowPickSound,1.0F);
			time=0;
			GlowPoint3.SetActive(true);
			PlayerPrefs.SetInt("Counter",2);
			PlayerPrefs.SetInt("Counter1",7);
			Camera.main.fieldOfView=70;
			time1=Time.deltaTime+time1;
			GetComponent<CanControlScript>().Breakfunction();
		}
		else if(other.gameObject.tag=="Majic2")
		{
			if(time2==0)
				audio.PlayOneShot( GlowPickSound,1.0F);
			ArmyMan5.SetActive(false);
			GlowPoint4.SetActive(true);
			time2=Time.deltaTime+time2;
			GetComponent<CanControlScript>().Breakfunction();
		time1=0;
			PlayerPrefs.SetInt("Counter",3);
			PlayerPrefs.SetInt("Counter1",8);
		}
		else if(other.gameObject.tag=="Majic3")
		{
		if(time3==0)
			audio.PlayOneShot( GlowPickSound,1.0F);
			ArmyMan6.SetActive(false);
			GetComponent<CanControlScript>().Breakfunction();
			time2=0;
			time3=Time.deltaTime+time3;
		}

	}
	void OnGUI()
	{
		// Shows the warning icon while the jeep is within 70 units of either mine. It is 10% by
		// 16% of the cached screen, placed 5% from the left and 40% down.
		if(Danger_Bool || Danger_Bool1)
		{
			GUI.DrawTexture(new Rect(SW*0.05f,SH*0.4f,SW*0.1f,SH*0.16f), Danger_texture);
		}

		GUI.skin=ArmyPickingSkin;
		pivotPoint = new Vector2(SW*0.15f , SH*0.7f);
		// The rotation applies to every GUI element drawn after it in this call, so both buttons
		// turn around the point at 15% width and 70% height. Each ignition click subtracts 90
		// degrees, so one click gives -90.
		GUIUtility.RotateAroundPivot ( rotAngle, pivotPoint );
		// Needs ArmyPickingSkin to hold at least 26 custom styles, for indices 20 and 25.
		// EnableControls runs one second after the click, once the ignition sound object is
		// active.
		if(EngineBool){if (GUI.Button(new Rect(SW*0.15f-25f,SH*0.7f-25f,SW*0.15f,SH*0.14f), string.Empty,ArmyPickingSkin.customStyles[20])) 
		{
			rotAngle -= 90;
			KeyBool=false;
			Ignition_Sound.SetActive(true);
			Invoke("EnableControls",1f);
			PlayerPrefs.SetString("SoundBool","True");
		}}
		// Shows the jeep and sets NullBoolean, so from the next frame Update keeps the ignition
		// button drawn.
		if(TypingBool){if (GUI.Button(new Rect(SW*0.05f,SH*0.8f,SW*0.18f,SH*0.12f),string.Empty,ArmyPickingSkin.customStyles[25])) 
		{
			EngineBool=true;
			KeyBool=true;
			Army_Jeep.SetActive(true);
			TypingBool=false;
			PlayerPrefs.SetString("NullBoolean","True");
		}
		}


	}
	void EnableControls()
	{
		// Hands control to the player: the CanControls key turns the driving script on in the next
		// Update. Clearing NullBoolean keeps EngineBool False from then on.
		PlayerPrefs.SetString("StartButton","True");
		PlayerPrefs.SetString("CanControls","True");

		EngineBool=false;
		PlayerPrefs.SetString("NullBoolean","False");
	}
}
