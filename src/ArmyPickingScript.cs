/*
 * Runs a level in which the player's jeep, which carries this component, collects two glow points
 * and passes near two mine points. Most state is shared through PlayerPrefs strings rather than
 * fields. "NullBoolean" ends the intro typing, "CanControls" turns the CanControlScript on and
 * "EnableBomb" arms the mines, while "StartButton", "Level1Cleared", "HeliAnimtionOn" and
 * "LevelComplete" are set here for other scripts. Start resets these flags, OnGUI draws the skip
 * and ignition buttons, Update polls the flags and the mine distances each frame, and
 * OnTriggerStay counts the time spent at each glow point. Delayed steps run through Invoke by
 * method name.
 */
using UnityEngine;



public class ArmyPickingScript : MonoBehaviour {
	
	public GameObject GlowPoint1;
	public GameObject GlowPoint2;
	public GameObject ArmyMan1;
	public GameObject ArmyMan2;
	public CanControlScript CanControls;
	public GameObject ArmyManJeep1;
	private float time;
	private float time1;
	public GUISkin ArmyPickingSkin;
	public GameObject MainCamera;
	/// <summary>
	/// The screen size is read once, when the component is created, and every GUI rect in OnGUI is
	/// a fraction of it; on 1920 by 1080, for example, the danger icon is drawn at 96,432 with size
	/// 192 by 172.8.
	/// </summary>
	private float SH = Screen.height;
	private float SW = Screen.width;
	private bool EngineBool;
	public AudioClip GlowPickSound;
	public GameObject HeliAnimationCamera;
	public GameObject ArmyJeepCamera;
	public Helitranslate1 HeliTranslateScript;
	public HeliWingsRotate Heliwingsrotate;
	public GameObject ArmyJeep;
	public GameObject ArmyManCamera;
	public GameObject BusEndPoint;
	public GameObject AlaramSound;
	public GameObject Mine1;
	private GameObject ExplosionClone;
	private GameObject ExplosionClone1;
	/// <summary>
	/// Set 1 s after a mine triggers, by EnableExplosion or EnableExplosion1, and acted on by the
	/// next Update.
	/// </summary>
	private bool ExplosionBool;
	private bool ExplosionBool1;
	public GameObject HitPoint;
	public GameObject HitPoint1;
	private bool EnableMine;
	private bool EnableMine1;
	public CameraShake CameraShakeScript;
	public AudioClip BombExplosionSound;
	public GameObject AutoTyping;
	private bool TypingBool;
	public GameObject Army_Jeep;
	private Vector2 pivotPoint;
	private float rotAngle;
	private bool KeyBool;
	public GameObject ArmyJeepDestructionPrefab;
	public GameObject ArmyJeepGameObject;
	public GameObject ExplosionEndPoint;
	public GameObject Ignition_Sound;
	private bool Danger_Bool = false;
	private bool Danger_Bool1 = false;
	private bool bombsoundbool;
	public Texture Danger_texture;



	// Use this for initialization
	void Start () {
		// PlayerPrefs persist between runs, so Start writes every flag this script reads back to
		// its starting value before the first Update.
		Danger_Bool = false;
		Danger_Bool1 = false;
		// timeScale is global and outlives scene loads; 1 is normal speed.
		Time.timeScale = 1;
		Ignition_Sound.SetActive(false);
		KeyBool = false;
		AutoTyping.SetActive(true);
		TypingBool = true;
		EngineBool = false;
		PlayerPrefs.SetString("SoundBool","False");
		PlayerPrefs.SetString("NullBoolean","False");
		Army_Jeep.SetActive(false);
		EnableMine = false;
		EnableMine1 = false;
		CameraShakeScript.enabled = false;
		ExplosionBool = false;
		ExplosionBool1 = false;
		PlayerPrefs.SetString ("Level1Cleared","False");
		PlayerPrefs.SetString ("HeliAnimtionOn","False");
		PlayerPrefs.SetString ("LevelComplete","False");
		PlayerPrefs.SetString ("StartButton","False");
		PlayerPrefs.SetString ("CompleteObjectives","False");
		MainCamera.SetActive(true);
		ArmyManCamera.SetActive(false);
		HeliTranslateScript.enabled = false;
		Heliwingsrotate.enabled = false;
		ArmyJeepCamera.SetActive(true);
		HeliAnimationCamera.SetActive(false);
		PlayerPrefs.SetInt("Counter",0);
		time = 0;
		time1 = 0;
		PlayerPrefs.SetString("CanControls", "False");
		PlayerPrefs.SetString("MainCameraMove", "False");
		PlayerPrefs.SetString("EnableBomb", "True");
		PlayerPrefs.SetString("EnableBomb1", "True");
		Camera.main.fieldOfView =45;
		GlowPoint1.SetActive(true);
		GlowPoint2.SetActive(false);
		ArmyMan1.SetActive(false);
		ArmyMan2.SetActive(false);
		ArmyManJeep1.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Escape does the same as the skip button in OnGUI: it ends the intro typing and shows the
		// jeep.
		if(TypingBool){
			if(Input.GetKeyDown(KeyCode.Escape)){
				EngineBool = true;
				KeyBool = true;
				Army_Jeep.SetActive(true);
				TypingBool = false;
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
	
		// EngineBool follows "NullBoolean" every frame, so the ignition button stays up from the
		// skip until EnableControls clears the flag.
		if(PlayerPrefs.GetString("NullBoolean") == "True")
		{
			TypingBool = false;
			EngineBool = true;
			Army_Jeep.SetActive(true);
		}
		else
		{
			EngineBool = false;
		}


		// Two-frame handoff: the frame a mine is hit sets EnableMine, and this check on the next
		// frame schedules the blast 1 s later and clears the flag so the blast is scheduled only
		// once.
		if(EnableMine)
		{
			Invoke("EnableExplosion",1);
			EnableMine = false;
		}

		// Within 5 units the mine triggers, within 10 the blast sound plays (once a level), and
		// within 70 the danger icon shows. Both mines test "EnableBomb", so the first hit disarms
		// both.
		if(PlayerPrefs.GetString("EnableBomb") == "True")
		{
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position) <=5)
			{
				// This runs for one frame only, since EnableBomb is cleared below. At 60 fps the
				// nudge is 15/60 = 0.25 units up plus 25/60, about 0.42 degrees, of roll.
				// Breakfunction is called on the CanControlScript attached to this object.
				EnableMine = true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15*Time.deltaTime,0);
				transform.Rotate(0,0,25*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");
			}

			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position) <= 10 && !bombsoundbool)
			{
				audio.PlayOneShot(BombExplosionSound,2);
				bombsoundbool = true;
			}

			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position) >= 70)
			{
				Danger_Bool = false;
			}
			// At exactly 70 units both tests pass and this later one wins, so the icon shows. Once
			// the mines are disarmed this block stops running and the flag keeps its last value.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint.transform.position) <= 70)
			{
				Danger_Bool = true;
			}
	    }


		// Runs once per blast: the flag is cleared at once, and DisableExplosionBool ends the
		// camera shake 1 s later.
		if(ExplosionBool)
		{
			ExplosionBool = false;
			// The explosion effect is removed after 1 s, while the destroyed-jeep prefab takes the
			// place of the hidden jeep model and stays.
			ExplosionClone = Instantiate(Mine1,HitPoint.transform.position,Quaternion.identity)as GameObject;
			Camera.main.fieldOfView = 80;
			Destroy(ExplosionClone,1);

			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);

			// Each blast lowers the stored health by 100.
			PlayerPrefs.SetInt("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			CameraShakeScript.enabled = true;
			Invoke("DisableExplosionBool",1);
		}
		
		if(EnableMine1)
		{
			Invoke("EnableExplosion1",1);
			EnableMine1 = false;
		}
		
		// The same steps repeat for the second mine, using HitPoint1 and the flags ending in 1.
		if(PlayerPrefs.GetString("EnableBomb") == "True")
		{
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position) <=5)
			{
				EnableMine1 = true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15*Time.deltaTime,0);
				transform.Rotate(0,0,25*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position) <= 10 && !bombsoundbool)
			{
				audio.PlayOneShot(BombExplosionSound,2);
				bombsoundbool = true;
			}

			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position) >= 70)
			{
				Danger_Bool1 = false;
			}
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint1.transform.position) <= 70)
			{
				Danger_Bool1 = true;
			}
	    }
		
		
		if(ExplosionBool1)
		{
			ExplosionBool1 = false;
			ExplosionClone = Instantiate(Mine1,HitPoint1.transform.position,Quaternion.identity)as GameObject;
			Camera.main.fieldOfView = 80;
			Destroy(ExplosionClone,1);

			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);

			PlayerPrefs.SetInt("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			CameraShakeScript.enabled = true;
			Invoke("DisableExplosionBool1",1);
		}
		
		
		
		
		
		
		
		// The CanControlScript runs only while "CanControls" is "True", which EnableControls
		// writes 1 s after ignition.
		if(PlayerPrefs.GetString("CanControls") == "True")
		{
			CanControls.enabled = true;
		}
		else
		{
			CanControls.enabled = false;
		}


		// time grows only while the jeep stays in the first glow trigger. After 3 s there, about
		// 180 frames at 60 fps, the soldier walks to BusEndPoint at 5 units per second, seen
		// through its own camera.
		if(time >=3)
		{
			// Within 20 units the walking soldier is swapped for ArmyMan2 and time goes back to 0,
			// so this branch stops and the main camera returns.
			if(Vector3.Distance(ArmyMan1.transform.position,BusEndPoint.transform.position) <= 20)
			{
				ArmyMan1.SetActive(false);
				PlayerPrefs.SetString("StartButton","True");
				ArmyMan2.SetActive(true);
				time = 0;
				MainCamera.SetActive(true);
				Camera.main.fieldOfView = 35;
				ArmyManCamera.SetActive(false);
			}
			else
			{
				PlayerPrefs.SetString("StartButton","False");
				ArmyMan1.transform.position = Vector3.MoveTowards(ArmyMan1.transform.position,BusEndPoint.transform.position,5*Time.deltaTime);
				ArmyMan1.animation.Play("Walking");
				ArmyMan1.transform.LookAt(BusEndPoint.transform);
				ArmyMan1.SetActive(true);
				MainCamera.SetActive(false);
				ArmyManCamera.SetActive(true);
			}
			GlowPoint1.SetActive(false);
		}
		else if(time1 >=3)
		{
			// This branch is reached only while time is below 3, which the second trigger ensures
			// by zeroing time. "LevelComplete" is written 3 s after the first frame of this
			// branch.
			PlayerPrefs.SetString("StartButton","False");
			GlowPoint2.SetActive(false);
			ArmyJeepCamera.SetActive(false);
			HeliAnimationCamera.SetActive(true);
			HeliTranslateScript.enabled = true;
			Heliwingsrotate.enabled = true;
			PlayerPrefs.SetString ("Level1Cleared","True");
			PlayerPrefs.SetString ("HeliAnimtionOn","True");
			Invoke("EnableLevelComplete",3);
		}
		
		
		
		
	}

	void EnableLevelComplete()
	{
		PlayerPrefs.SetString ("LevelComplete","True");
	}

	/// <summary>
	/// Scheduled by Update 1 s after the first mine is hit; it sets the flag that the next Update
	/// acts on.
	/// </summary>
	void EnableExplosion()
	{
		ExplosionBool = true;
		EnableMine = false;
	}
	

	
	
	void DisableExplosionBool()
	{
		ExplosionBool = false;	
		CameraShakeScript.enabled = false;
	}
	
	
	void EnableExplosion1()
	{
		ExplosionBool1 = true;
		EnableMine1 = false;
	}	
	
	void DisableExplosionBool1()
	{
		ExplosionBool1 = false;	
		CameraShakeScript.enabled = false;
	}








	/// <summary>
	/// Counts the seconds spent in each glow trigger by adding Time.deltaTime on each call while
	/// the jeep stays inside.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Majic")
		{
			PlayerPrefs.SetInt("Counter",1);
			PlayerPrefs.SetInt("Counter1",1);
			// time is 0 only on first contact, so the pick sound plays once; the main camera also
			// tilts 5 degrees per second while the jeep is inside.
			if(time == 0)
				audio.PlayOneShot(GlowPickSound,1);
			GlowPoint2.SetActive(true);
			Camera.main.fieldOfView = 70;
			GetComponent<CanControlScript>().Breakfunction();
			time = Time.deltaTime + time;
			MainCamera.transform.Rotate(5*Time.deltaTime,0,0);
		}

		else if(other.gameObject.tag == "Majic1"){
			if(time1 == 0)
				audio.PlayOneShot(GlowPickSound,1);
			// Zeroing time lets Update skip the first-point branch and reach the time1 branch.
			time = 0;
			PlayerPrefs.SetInt("Counter1",7);
			Camera.main.fieldOfView = 70;
			time1 = Time.deltaTime + time1;
			GetComponent<CanControlScript>().Breakfunction();
		}
	}

	void OnGUI()
	{
		GUI.skin = ArmyPickingSkin;

		if(Danger_Bool || Danger_Bool1)
		{
			GUI.DrawTexture(new Rect(SW*0.05f,SH*0.4f , SW*0.1f, SH*0.16f), Danger_texture);
		}
		// RotateAroundPivot turns everything drawn after it in this OnGUI call, so both the
		// ignition and skip buttons rotate by rotAngle about a point 15% across and 70% down the
		// screen.
		pivotPoint = new Vector2(SW*0.15f, SH*0.7f); 
		GUIUtility.RotateAroundPivot(rotAngle, pivotPoint); 
		if(EngineBool)
		{
			if(GUI.Button(new Rect(SW*0.15f - 25, SH*0.7f-25, SW*0.15f, SH*0.14f),"", ArmyPickingSkin.customStyles[20]))
			{
				// Each press turns the key graphic a further 90 degrees, and the controls unlock 1
				// s later through EnableControls.
				rotAngle -= 90;
				KeyBool =false;
				Ignition_Sound.SetActive(true);
				Invoke("EnableControls",1);
				PlayerPrefs.SetString("SoundBool","True");
			}
		}
		if(TypingBool)
		{
			if(GUI.Button(new Rect(SW*0.05f , SH*0.8f , SW*0.18f, SH*0.12f), "", ArmyPickingSkin.customStyles[25]))
			{
				EngineBool = true;
				KeyBool =true;
				Army_Jeep.SetActive(true);
				TypingBool = false;
				PlayerPrefs.SetString("NullBoolean","True");
			}
		}
		
	}
	
	/// <summary>
	/// Clearing "NullBoolean" makes Update hide the ignition button from the next frame, and
	/// "CanControls" lets Update enable the CanControlScript.
	/// </summary>
	void EnableControls()
	{
		PlayerPrefs.SetString("StartButton","True");
		PlayerPrefs.SetString("CanControls", "True");
		EngineBool = false;
		PlayerPrefs.SetString("NullBoolean","False");
	}
}
