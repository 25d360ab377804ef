/*
 * Runs one level's sequence: an intro typing screen, skipped by Escape or an on-screen button,
 * then an ignition button that hands driving to the jeep. It also runs three proximity mines that
 * each blow up one second after the jeep reaches them, and two trigger zones that start a
 * soldier-boarding scene and then a helicopter ending. Much state travels through PlayerPrefs keys
 * ("NullBoolean", "CanControls", "EnableBomb", "StartButton", "LevelComplete") rather than fields,
 * so other scripts can read or write it. Start resets those keys, Update polls them every frame,
 * and Invoke-delayed methods finish each step one or two seconds later.
 */
using UnityEngine;
public class ArmyPickingScript5 : MonoBehaviour {
	public GameObject GlowPoint1;
	public GameObject GlowPoint2;
	public GameObject ArmyMan1;
	public GameObject ArmyMan2;
	public GameObject ArmyMan3;
	/// <summary>
	/// Screen size is read once, when the component is created, and every OnGUI rectangle is
	/// computed from these two values.
	/// </summary>
	private float SH=Screen.height;
	private float SW=Screen.width;
	public CanControlScript CanControls;
	public GameObject ArmyManJeep1;
	/// <summary>
	/// time and time1 add up the seconds spent inside the "Majic" and "Majic1" trigger zones;
	/// Update starts the boarding and ending stages once either reaches 3.
	/// </summary>
	private float time;
	private float time1;
	public GUISkin ArmyPickingSkin;
	public GameObject MainCamera;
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
	private bool ExplosionBool;
	private bool ExplosionBool1;
	private bool ExplosionBool2;
	public GameObject HitPoint;
	public GameObject HitPoint1;
	public GameObject HitPoint2;
	private bool EnableMine;
	private bool EnableMine1;
	private bool EnableMine2;
	public GameObject ArmyManGlow2;
	public GameObject ArmyManGlow3;
	public GameObject ArmyManGlow4;
	public CameraShake CameraShakeScript;
	public AudioClip BombExplosionSound;
	public GameObject AutoTyping;
	bool TypingBool;
	public GameObject Army_Jeep;
	public GameObject Ignition_Sound;
	/// <summary>
	/// The GUI rotates around pivotPoint by rotAngle, which drops by 90 degrees on each ignition
	/// press, so the button art turns like a key.
	/// </summary>
	private Vector2 pivotPoint;
	private float rotAngle;
	private bool KeyBool;
	public GameObject EnemyHeli;
	public GameObject ArmyJeepDestructionPrefab;
	public GameObject ArmyJeepGameObject;
	public GameObject ExplosionEndPoint;
	private bool Danger_Bool;
	private bool Danger_Bool1;
	private bool Danger_Bool2;
	private bool bombsoundbool;
	public Texture Danger_texture;
	// Use this for initialization
	void Start () {
		Danger_Bool=false;
		Danger_Bool1=false;
		Danger_Bool2=false;
		Ignition_Sound.SetActive(false);
		EnemyHeli.SetActive(false);
		AutoTyping.SetActive (true);
		Time.timeScale = 1.0f;
		KeyBool=false;
		TypingBool=true;
		EngineBool=false;
		Army_Jeep.SetActive (false);
		EnableMine=false;
		EnableMine1=false;
		EnableMine2=false;
		// Every shared key is written here so values left in PlayerPrefs by an earlier run or
		// level do not carry over.
		PlayerPrefs.SetString("SoundBool","False");
		PlayerPrefs.SetString("NullBoolean","False");
		PlayerPrefs.SetString ("HeliAnimtionOn", "False");
		CameraShakeScript.enabled = false;
		PlayerPrefs.SetString ("Level4Cleared", "False");
		ArmyManGlow2.SetActive (false);
		ArmyManGlow3.SetActive (false);
		ArmyManGlow4.SetActive (false);
		ExplosionBool = false;
		ExplosionBool1 = false;
		ExplosionBool2 = false;
		PlayerPrefs.SetString ("LevelComplete", "False");
		PlayerPrefs.SetString ("StartButton", "False");
		MainCamera.SetActive (true);
		ArmyManCamera.SetActive (false);
		HeliTranslateScript.enabled = false;
		Heliwingsrotate.enabled = false;
		ArmyJeepCamera.SetActive (true);
		HeliAnimationCamera.SetActive (false);
		PlayerPrefs.SetInt ("Counter", 0);
		time = 0.0f;
		time1 = 0.0f;
		PlayerPrefs.SetString ("CanControls", "False");
		PlayerPrefs.SetString ("MainCameraMove", "False");
		// "EnableBomb" arms all three mines at once; "EnableBomb1" is not read in this class.
		PlayerPrefs.SetString ("EnableBomb", "True");
		PlayerPrefs.SetString ("EnableBomb1", "True");
		Camera.main.fieldOfView = 35;
		GlowPoint1.SetActive (true);
		GlowPoint2.SetActive (false);
		ArmyMan1.SetActive (false);
		ArmyMan2.SetActive (false);
		ArmyMan3.SetActive (false);
		ArmyManJeep1.SetActive (true);

	}
	// Update is called once per frame
	void Update () {
		// Same effect as the skip button in OnGUI, so keyboard and touch leave the intro the same
		// way.
		if (TypingBool && Input.GetKeyDown (KeyCode.Escape)){
			EngineBool = true;
			KeyBool = true;
			Army_Jeep.SetActive (true);
			TypingBool = false;
			PlayerPrefs.SetString("NullBoolean","True");
		}
		if(TypingBool){
			AutoTyping.SetActive(true);
		}
		else{
			AutoTyping.SetActive(false);
		}
		// While "NullBoolean" is True the ignition button stays up. EnableControls sets it False,
		// and from the next frame the else branch clears EngineBool, which hides the button.
		if (PlayerPrefs.GetString ("NullBoolean") == "True"){
			TypingBool=false;
			EngineBool = true;
			Army_Jeep.SetActive (true);
		}
		else{
			EngineBool = false;
		}

		if (EnableMine) {
			// EnableMine is cleared at once, so Invoke is scheduled only once and the explosion
			// comes one second after the hit.
			Invoke("EnableExplosion",1.0f);
			EnableMine=false;
		}
		if (PlayerPrefs.GetString ("EnableBomb") == "True") {
			// Within 5 units the jeep brakes and this object gets a one-frame jolt, because
			// "EnableBomb" is cleared in the same step. At 60 fps (deltaTime about 0.0167) it
			// rises about 0.25 units and tilts about 0.42 degrees.
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint.transform.position) <= 5.0f) {
				EnableMine=true;
				GetComponent<CanControlScript>().Breakfunction ();
				transform.Translate (0.0f, 15.0f * Time.deltaTime, 0.0f);
				transform.Rotate (0, 0, 25.0f * Time.deltaTime);
				PlayerPrefs.SetString ("EnableBomb", "False");
				
			}

			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint.transform.position) <= 10.0f && !bombsoundbool) {
				// Plays the first time the jeep is within 10 units of a mine, once a level, so
				// one-shots do not stack before the hit at 5 units.
				audio.PlayOneShot (BombExplosionSound, 2.0f);
				bombsoundbool = true;
			}
			// At exactly 70 units both tests pass and the second one runs last, so the warning
			// stays on.
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint.transform.position) >= 70.0f) {
				Danger_Bool=false;
			}
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint.transform.position) <= 70.0f) {
				Danger_Bool=true;
			}
		}
		// The flag is cleared at once, so one explosion and wreck spawn and 100 health is taken
		// once; DisableExplosionBool ends the camera shake a second later.
		if (ExplosionBool) {
			ExplosionBool = false;
			ExplosionClone = Instantiate (Mine1, HitPoint.transform.position, Quaternion.identity) as GameObject;
			Camera.main.fieldOfView=80;
			Destroy (ExplosionClone, 1.0f);
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			// Health drops by a flat 100 per explosion, with no lower bound applied here.
			PlayerPrefs.SetInt("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			CameraShakeScript.enabled = true;
			Invoke("DisableExplosionBool",1.0f);
		}

		//------------------1-----------//
		if (EnableMine1) {
			Invoke("EnableExplosion1",1.0f);
			EnableMine1=false;
		}
		if (PlayerPrefs.GetString ("EnableBomb") == "True") {
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint1.transform.position) <= 5.0f) {
				EnableMine1=true;
				GetComponent<CanControlScript>().Breakfunction ();
				transform.Translate (0.0f, 15.0f * Time.deltaTime, 0.0f);
				transform.Rotate (0, 0, 25.0f * Time.deltaTime);
				PlayerPrefs.SetString ("EnableBomb", "False");
				
			}
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint1.transform.position) <= 10.0f && !bombsoundbool) {
				audio.PlayOneShot (BombExplosionSound, 2.0f);
				bombsoundbool = true;
			}
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint1.transform.position) >= 70.0f) {
				Danger_Bool1=false;
			}
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint1.transform.position) <= 70.0f) {
				Danger_Bool1=true;
			}
		}
		if (ExplosionBool1) {
			ExplosionBool1 = false;
			ExplosionClone = Instantiate (Mine1, HitPoint1.transform.position, Quaternion.identity) as GameObject;
			Camera.main.fieldOfView=80;
			Destroy (ExplosionClone, 1.0f);
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			CameraShakeScript.enabled = true;
			Invoke("DisableExplosionBool1",1.0f);
		}

		//--------------2--------------//////
		if (EnableMine2) {
			Invoke("EnableExplosion2",1.0f);
			EnableMine2=false;
		}
		if (PlayerPrefs.GetString ("EnableBomb") == "True") {
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint2.transform.position) <= 5.0f) {
				EnableMine2=true;
				GetComponent<CanControlScript>().Breakfunction ();
				transform.Translate (0.0f, 15.0f * Time.deltaTime, 0.0f);
				transform.Rotate (0, 0, 25.0f * Time.deltaTime);
				PlayerPrefs.SetString ("EnableBomb", "False");
				
			}
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint2.transform.position) <= 10.0f && !bombsoundbool) {
				audio.PlayOneShot (BombExplosionSound, 2.0f);
				bombsoundbool = true;
			}
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint2.transform.position) >= 70.0f) {
				Danger_Bool2=false;
			}
			if (Vector3.Distance (ArmyJeep.transform.position, HitPoint2.transform.position) <= 70.0f) {
				Danger_Bool2=true;
			}
		}
		if (ExplosionBool2) {
			ExplosionBool2 = false;
			ExplosionClone = Instantiate (Mine1, HitPoint2.transform.position, Quaternion.identity) as GameObject;
			Camera.main.fieldOfView=80;
			Destroy (ExplosionClone, 1.0f);
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			CameraShakeScript.enabled = true;
			Invoke("DisableExplosionBool2",1.0f);
		}

		// The key is copied onto the component every frame, so setting CanControls.enabled
		// directly elsewhere is overwritten on the next frame.
		if (PlayerPrefs.GetString ("CanControls") == "True") {
			CanControls.enabled = true;
		}
		else{
			CanControls.enabled=false;
		}
		// The boarding scene starts after 3 seconds in the "Majic" zone. The soldiers walk toward
		// BusEndPoint at 5 units per second; starting 100 units away, it takes (100 - 20) / 5 = 16
		// seconds before they swap for ArmyMan1–3.
		if (time >= 3) {
			// Only ArmyManGlow2's distance decides when boarding ends. Resetting time to 0 ends
			// this branch on the next frame.
			if (Vector3.Distance (ArmyManGlow2.transform.position, BusEndPoint.transform.position) <= 20.0f) {
				ArmyMan1.SetActive (true);
				ArmyMan2.SetActive (true);
				ArmyMan3.SetActive (true);
				ArmyManGlow2.SetActive (false);
				ArmyManGlow3.SetActive (false);
				ArmyManGlow4.SetActive (false);

				PlayerPrefs.SetString ("StartButton", "True");
				time = 0.0f;
				MainCamera.SetActive (true);
				Camera.main.fieldOfView = 35;
				ArmyManCamera.SetActive (false);
			} else {
				PlayerPrefs.SetString ("StartButton", "False");
				ArmyManGlow2.SetActive (true);
				ArmyManGlow3.SetActive (true);
				ArmyManGlow4.SetActive (true);
				ArmyManGlow2.transform.position = Vector3.MoveTowards (ArmyManGlow2.transform.position, BusEndPoint.transform.position, 5.0f * Time.deltaTime);
				ArmyManGlow2.animation.Play ("Walking");
				ArmyManGlow2.transform.LookAt (BusEndPoint.transform);
				ArmyManGlow2.SetActive (true);
				ArmyManGlow3.transform.position = Vector3.MoveTowards (ArmyManGlow3.transform.position, BusEndPoint.transform.position, 5.0f * Time.deltaTime);
				ArmyManGlow3.animation.Play ("Walking");
				ArmyManGlow3.transform.LookAt (BusEndPoint.transform);
				ArmyManGlow3.SetActive (true);
				ArmyManGlow4.transform.position = Vector3.MoveTowards (ArmyManGlow4.transform.position, BusEndPoint.transform.position, 5.0f * Time.deltaTime);
				ArmyManGlow4.animation.Play ("Walking");
				ArmyManGlow4.transform.LookAt (BusEndPoint.transform);
				ArmyManGlow4.SetActive (true);

				MainCamera.SetActive (false);
				ArmyManCamera.SetActive (true);

			}
			GlowPoint1.SetActive(false);
		}
		else if (time1 >= 3) {
			PlayerPrefs.SetString ("StartButton", "False");
			GlowPoint2.SetActive(false);
			Camera.main.fieldOfView=80;
			HeliAnimationCamera.SetActive (true);
			MainCamera.SetActive (false);
			HeliTranslateScript.enabled = true;
			Heliwingsrotate.enabled = true;
			Invoke ("EnableLevelComplete", 2.0f);
			PlayerPrefs.SetString ("Level4Cleared", "True");
		}
	
	}
	/// <summary>
	/// Called by Invoke two seconds after the helicopter ending begins.
	/// </summary>
	void EnableLevelComplete(){
		PlayerPrefs.SetString ("LevelComplete", "True");
		}
	/// <summary>
	/// Called by Invoke one second after mine 0 is hit; Update spawns the explosion on its next
	/// pass.
	/// </summary>
	void EnableExplosion(){
		ExplosionBool = true;
		EnableMine=false;
}
	/// <summary>
	/// Ends the camera shake one second after the explosion frame.
	/// </summary>
	void DisableExplosionBool(){
		ExplosionBool = false;
		CameraShakeScript.enabled = false;
	}
	void EnableExplosion1(){
		ExplosionBool1 = true;
		EnableMine1=false;
	}
	void DisableExplosionBool1(){
		ExplosionBool1 = false;
		CameraShakeScript.enabled = false;
	}
	void EnableExplosion2(){
		ExplosionBool2 = true;
		EnableMine2=false;
	}
	void DisableExplosionBool2(){
		ExplosionBool2 = false;
		CameraShakeScript.enabled = false;
	}
	void OnTriggerStay(Collider other){
		// OnTriggerStay runs on each physics step inside the zone, so time grows by the fixed
		// timestep each call. The pick sound plays only while time is still 0, which is the first
		// step.
		if (other.gameObject.tag == "Majic") {
			PlayerPrefs.SetInt("Counter",1);
			PlayerPrefs.SetInt ("Counter1", 1);
			if (time == 0)
				audio.PlayOneShot(GlowPickSound,1.0f);
			GlowPoint2.SetActive(true);
			Camera.main.fieldOfView=80;
			GetComponent<CanControlScript>().Breakfunction();
			time = Time.deltaTime+time;
			MainCamera.transform.Rotate (5.0f*Time.deltaTime, 0, 0);
			
		}
		else if (other.gameObject.tag == "Majic1") {
			// Clearing time hands priority to the time1 branch in Update.
			time=0.0f;
			if (time1 == 0)
				audio.PlayOneShot(GlowPickSound,1.0f);
			PlayerPrefs.SetInt ("Counter", 2);
			Camera.main.fieldOfView=80;
			time1=Time.deltaTime+time1;
			GetComponent<CanControlScript>().Breakfunction();
		}
		
	}

	void OnGUI(){
		GUI.skin = ArmyPickingSkin;
		// The warning shows while the jeep is within 70 units of any armed mine.
		if (Danger_Bool || Danger_Bool1 || Danger_Bool2) {
						GUI.DrawTexture (new Rect (SW * 0.05f, SH * 0.4f, SW * 0.1f, SH * 0.16f), Danger_texture);
				}
		pivotPoint=new Vector2(SW*0.15f,SH*0.7f);
		// The rotation applies to everything drawn after it in this call, the skip button
		// included. The ignition button sits 25 pixels up and left of the pivot.
		GUIUtility.RotateAroundPivot (rotAngle, pivotPoint);
		if(EngineBool){
			if(GUI.Button (new Rect (SW*0.15f-25, SH*0.70f-25, SW*0.15f, SH*0.14f), string.Empty, ArmyPickingSkin.customStyles [20])){
				// Each press subtracts 90 degrees and schedules another EnableControls. The button
				// stays up until the Update that follows EnableControls, so several presses can
				// land in that second.
				rotAngle-=90f;
				KeyBool=false;
				Ignition_Sound.SetActive(true);
				Invoke ("EnableControls", 1.0f);
				PlayerPrefs.SetString("SoundBool","True");
				
			}
		}
		if(TypingBool){
			// Leaves the intro the same way as the Escape key in Update.
			if(GUI.Button (new Rect (SW*0.05f, SH*0.80f, SW*0.18f, SH*0.12f), string.Empty, ArmyPickingSkin.customStyles[25])){
				EngineBool = true;
				KeyBool = true;
				Army_Jeep.SetActive (true);
				TypingBool = false;
				PlayerPrefs.SetString("NullBoolean","True");
			}

		}
	}
	/// <summary>
	/// Runs one second after ignition. It activates the enemy helicopter and hands driving to
	/// CanControls through the shared keys. Setting "NullBoolean" to False stops Update from
	/// forcing EngineBool and the jeep on.
	/// </summary>
	void EnableControls(){ 
		EnemyHeli.SetActive(true);
			PlayerPrefs.SetString("StartButton","True");
			PlayerPrefs.SetString("CanControls","True");
			EngineBool=false;
		PlayerPrefs.SetString("NullBoolean","False");
	}
}
