/*
 * Runs one mission level as a Unity MonoBehaviour: an intro typing screen, an ignition button that
 * hands over driving, three glowing pickup zones, four proximity mines and a timed ending.
 * Progress is shared with other scripts, `CanControlScript` among them, through PlayerPrefs
 * strings set to "True" or "False" and through integer keys. `Start` resets those keys, and
 * `Update` reads them every frame to switch cameras, characters and controls. `OnTriggerStay` adds
 * up the seconds spent in each zone, and `Update` acts once those totals pass their thresholds.
 * Delayed steps use `Invoke` with the small `Enable…` and `Disable…` methods, which only flip the
 * flags `Update` polls.
 */
using UnityEngine;

public class ArmyPickingScript4 : MonoBehaviour 
{
	public GameObject GlowPoint1;
	public GameObject GlowPoint2;
	public GameObject GlowPoint3;
	public GameObject ArmyMan1;
	public GameObject ArmyMan2;
	public GameObject ArmyMan5;
	public GameObject ArmyMan6;
	public GameObject ArmyMan3;
	public GameObject ArmyMan4;
	public CanControlScript CanControls;
	public GameObject ArmyManJeep1;
	/// <summary>
	/// Seconds spent inside the "Majic", "Majic1" and "Majic2" trigger zones, added up in
	/// `OnTriggerStay`. `Update` starts each zone's sequence at 3, 3 and 5 seconds.
	/// </summary>
	private float time = 0.0f;
	private float time1 = 0.0f;
	private float time2 = 0.0f;
	/// <summary>
	/// Screen size is read once, when the component is created. GUI rectangles therefore keep the
	/// size from that moment if the resolution changes later.
	/// </summary>
	float	SH=Screen.height;
	float	SW=Screen.width;
	public GUISkin ArmyPickingSkin;
	public GameObject MainCamera;
	private bool EngineBool;
	public AudioClip GlowPickSound;
	public GameObject ArmyJeepCamera;
	public GameObject ArmyJeep;
	public GameObject ArmyManCamera;
	public GameObject BusEndPoint;
	public GameObject AlaramSound;
	public GameObject Mine1;
	private GameObject ExplosionClone;
	private GameObject ExplosionClone1;
	private bool ExplosionBool;
	private bool ExplosionBool1;
	public GameObject HitPoint;
	public GameObject HitPoint1;
	private bool EnableMine;
	private bool EnableMine1;
	public GameObject ArmyManGlow2;
	public GameObject ArmyManGlow3;
	public GameObject ArmyManGlow4;
	/// <summary>
	/// Mission clock in seconds. Ranges from 300 to 318 choose the destruction cameras and the
	/// game-over call in `Update`.
	/// </summary>
	private float MainTimer;
	public GameObject DestructionAnimationCamera;
	public GameObject DestructionAnimationCamera1;
	public GameObject House1;
	public GameObject House2;
	public GameObject AutoTyping;
	private bool TypingBool;
	public GameObject Army_Jeep;
	public GameObject Ignition_Sound;
	Vector2 pivotPoint;
	float rotAngle;
	private bool KeyBool;
	
	public GameObject Heli1;
	public GameObject Heli2;
	public GameObject Heli3;

    private bool ExplosionBool3;
    private bool ExplosionBool4;
    private bool ExplosionBool5;
    private bool ExplosionBool6;

    private bool EnableMine3;
    private bool EnableMine4;
    private bool EnableMine5;
    private bool EnableMine6;

    public GameObject HitPoint3;
    public GameObject HitPoint4;
    public GameObject HitPoint5;
    public GameObject HitPoint6;

    public GameObject ArmyJeepDestructionPrefab;
    public GameObject ArmyJeepGameObject;
    public GameObject ExplosionEndPoint;

    public AudioClip BombExplosionSound;
    public GameObject Mine2;
    
    /// <summary>
    /// One warning flag per mine, each true while the jeep is within 70 units of it. `OnGUI` draws
    /// the danger texture if any of them is set.
    /// </summary>
    private bool Danger_Bool;
    private bool Danger_Bool1;
    private bool Danger_Bool2;
    private bool Danger_Bool3;
    private bool bombsoundbool;
    public Texture Danger_texture;

	/// <summary>
	/// Resets every flag and PlayerPrefs key this level reads, so no values carry over from an
	/// earlier run. It also arms the mines, shows only the first glow point and the jeep rider, and
	/// starts on the intro typing screen.
	/// </summary>
	void Start () 
	{
        Danger_Bool = false;
        Danger_Bool1 = false;
        Danger_Bool2 = false;
        Danger_Bool3 = false;
		Ignition_Sound.SetActive (false);
		Heli1.SetActive (false);
		Heli2.SetActive (false);
		Heli3.SetActive (false);
        ExplosionBool3 = false;
        ExplosionBool4 = false;
        ExplosionBool5 = false;
        ExplosionBool6 = false;
        EnableMine3 = false;
        EnableMine4 = false;
        EnableMine5 = false;
        EnableMine6 = false;
		AutoTyping.SetActive (true);
		Time.timeScale = 1.0f;
		TypingBool = true;
		EngineBool = false;
		Army_Jeep.SetActive (false);
		EnableMine = false;
		EnableMine1 = false;
		House1.SetActive (false);
		House2.SetActive (false);
		PlayerPrefs.SetString ("SoundBool","False");
		PlayerPrefs.SetString ("NullBoolean","False");
		PlayerPrefs.SetString ("HeliAnimtionOn","False");
		MainTimer = 0.0f;
		DestructionAnimationCamera.SetActive (false);
		DestructionAnimationCamera1.SetActive (false);
		PlayerPrefs.SetString ("CompleteObjectives","False");
		time2 = 0.0f;
		ArmyManGlow2.SetActive (false);
		ArmyManGlow3.SetActive (false);
		ArmyManGlow4.SetActive (false);
		ExplosionBool = false;
		ExplosionBool1 = false;
		PlayerPrefs.SetString ("LevelComplete","False");
		PlayerPrefs.SetString ("StartButton","False");
		MainCamera.SetActive (true);
		ArmyManCamera.SetActive (false);
		ArmyJeepCamera.SetActive (true);
		PlayerPrefs.SetInt ("Counter", 0);
	    time = 0.0f;
		time1 = 0.0f;
		PlayerPrefs.SetString ("CanControls","False");
		PlayerPrefs.SetString ("MainCameraMove","False");
	    // "EnableBomb" is a single switch for all four mines. The first mine to trigger sets it to
	    // "False", which disarms the other three.
	    PlayerPrefs.SetString ("EnableBomb","True");
		PlayerPrefs.SetString ("EnableBomb1","True");
		Camera.main.fieldOfView = 35;
		GlowPoint1.SetActive(true);
		GlowPoint2.SetActive(false);
		GlowPoint3.SetActive(false);
		ArmyMan1.SetActive(false);
		ArmyMan5.SetActive(false);
		ArmyMan6.SetActive(false);
		ArmyMan2.SetActive(false);
		ArmyMan3.SetActive(false);
		ArmyMan4.SetActive(false);
		ArmyManJeep1.SetActive(true);
	}
	
	/// <summary>
	/// Runs once per frame in a fixed order: intro skip, explosion flags, mine proximity, mission
	/// clock, control enabling, then zone sequences. Several flags are set in one block and
	/// consumed by an earlier block on the next frame.
	/// </summary>
	void Update () 
	{
		// Escape does the same as the on-screen skip button in `OnGUI`: it ends the typing intro
		// and shows the jeep with its ignition button.
		if( TypingBool ==  true && Input.GetKeyDown(KeyCode.Escape) )
		{
			EngineBool = true;
			KeyBool = true;
			Army_Jeep.SetActive (true);
			TypingBool = false;
			PlayerPrefs.SetString ("NullBoolean","True");
		}
		if(TypingBool ==  true)
		{
			AutoTyping.SetActive (true);
		}
		else
		{
			AutoTyping.SetActive (false);
		}
		// While "NullBoolean" is "True", the intro stays skipped and `EngineBool` keeps the
		// ignition button visible. `EnableControls` sets it back to "False" after ignition, which
		// hides the button.
		if(PlayerPrefs.GetString ("NullBoolean") =="True")
		{
			TypingBool = false;
			EngineBool = true;
			Army_Jeep.SetActive (true);
		}
		else
		{
			EngineBool = false;
		}
		// `EnableMine` is set on every frame between 303 and 306 s, so each of those frames queues
		// another `EnableExplosion1` call 3 s later.
		if(EnableMine == true)
		{
			Invoke("EnableExplosion1", 3.0f);
			EnableMine = false;
		}
		// A new `Mine1` clone appears every frame while `ExplosionBool` stays true, and each clone
		// is destroyed 1 s after it appears.
		if(ExplosionBool == true)
		{
			ExplosionClone=Instantiate (Mine1, HitPoint1.transform.position , Quaternion.identity)as GameObject; 
			Destroy (ExplosionClone, 1.0f);
			Invoke("DisableExplosionBool", 1.0f);
		}
		if(EnableMine1 == true)
		{
			Invoke("EnableExplosion2", 3.0f);
			EnableMine1 = false;
		}
		if(ExplosionBool1 == true)
		{
			ExplosionClone1=Instantiate (Mine1, HitPoint.transform.position , Quaternion.identity)as GameObject; 
			Destroy (ExplosionClone1, 1.0f);
			Invoke("DisableExplosionBool1", 1.0f);
		}
		
		// This check comes before the proximity test below, so a mine armed in one frame schedules
		// its explosion on the next frame. Going off 1 s later, it fires about 1 s plus one frame
		// after contact.
		if(EnableMine3 == true)
		{
			Invoke("EnableExplosion3", 1.0f);
			EnableMine3 = false;
		}
		if(PlayerPrefs.GetString ("EnableBomb") == "True")
		{
			// Within 5 units the mine triggers. The jeep brakes, this object's own transform is
			// nudged up and rolled by one frame's worth, and "EnableBomb" is cleared so the
			// trigger happens only once.
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint3.transform.position) <= 5.0f)
			{
				EnableMine3 = true;
				GetComponent <CanControlScript>().Breakfunction();
				transform.Translate(0.0f,15.0f*Time.deltaTime,0.0f);
				transform.Rotate(0.0f, 0.0f, 25.0f *Time.deltaTime);
				PlayerPrefs.SetString ("EnableBomb","False");
			}
			// This plays the first time the jeep is within 10 units of a mine, once a level, not
			// a new one-shot each frame.
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint3.transform.position) <= 10.0f && !bombsoundbool)
			{
				audio.PlayOneShot (BombExplosionSound,2.0f) ;
				bombsoundbool = true;
			}
            // These tests run only while "EnableBomb" is "True", so the danger flags freeze at
            // their last value once any mine triggers. At exactly 70 units the second test wins,
            // and the flag is true.
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint3.transform.position) >= 70.0f)
            {
                Danger_Bool = false;
            }
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint3.transform.position) <= 70.0f)
            {
                Danger_Bool = true;
            }
		}
		// The flag is cleared at once, so 100 health is subtracted and one destruction prefab
		// spawns, once.
		if(ExplosionBool3 == true)
		{
			ExplosionBool3 = false;
			ExplosionClone=Instantiate (Mine2, HitPoint3.transform.position , Quaternion.identity)as GameObject; 
		    Camera.main.fieldOfView = 80;
			Destroy (ExplosionClone, 0.5f);	
			Instantiate(ArmyJeepDestructionPrefab, ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			// `GetInt` returns 0 for a missing key, so health can drop below zero here.
			PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			Invoke("DisableExplosionBool3", 0.5f);
		}
		
		// Mines 4, 5 and 6 repeat mine 3 with their own hit point and flags. They share
		// "EnableBomb" and `bombsoundbool`, so only the first mine reached ever explodes or plays
		// its warning sound.
		if(EnableMine4 == true)
		{
			Invoke("EnableExplosion4", 1.0f);
			EnableMine4 = false;
		}
		if(PlayerPrefs.GetString ("EnableBomb") == "True")
		{
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint4.transform.position) <= 5.0f)
			{
				EnableMine4 = true;
				GetComponent <CanControlScript>().Breakfunction();
				transform.Translate(0.0f,15.0f*Time.deltaTime,0.0f);
				transform.Rotate(0.0f, 0.0f, 25.0f *Time.deltaTime);
				PlayerPrefs.SetString ("EnableBomb","False");
			}
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint4.transform.position) <= 10.0f && !bombsoundbool)
			{
				audio.PlayOneShot (BombExplosionSound,2.0f) ;
				bombsoundbool = true;
			}
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint4.transform.position) >= 70.0f)
            {
                Danger_Bool1 = false;
            }
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint4.transform.position) <= 70.0f)
            {
                Danger_Bool1 = true;
            }
		}
		if(ExplosionBool4 == true)
		{
			ExplosionBool4 = false;
			ExplosionClone=Instantiate (Mine2, HitPoint4.transform.position , Quaternion.identity)as GameObject; 
		    Camera.main.fieldOfView = 80;
			Destroy (ExplosionClone, 0.5f);	
			Instantiate(ArmyJeepDestructionPrefab, ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			Invoke("DisableExplosionBool4", 0.5f);
		}
		
		if(EnableMine5 == true)
		{
			Invoke("EnableExplosion5", 1.0f);
			EnableMine5 = false;
		}
		if(PlayerPrefs.GetString ("EnableBomb") == "True")
		{
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint5.transform.position) <= 5.0f)
			{
				EnableMine5 = true;
				GetComponent <CanControlScript>().Breakfunction();
				transform.Translate(0.0f,15.0f*Time.deltaTime,0.0f);
				transform.Rotate(0.0f, 0.0f, 25.0f *Time.deltaTime);
				PlayerPrefs.SetString ("EnableBomb","False");
			}
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint5.transform.position) <= 10.0f && !bombsoundbool)
			{
				audio.PlayOneShot (BombExplosionSound,2.0f) ;
				bombsoundbool = true;
			}
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint5.transform.position) >= 70.0f)
            {
                Danger_Bool2 = false;
            }
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint5.transform.position) <= 70.0f)
            {
                Danger_Bool2 = true;
            }
		}
		if(ExplosionBool5 == true)
		{
			ExplosionBool5 = false;
			ExplosionClone=Instantiate (Mine2, HitPoint5.transform.position , Quaternion.identity)as GameObject; 
		    Camera.main.fieldOfView = 80;
			Destroy (ExplosionClone, 0.5f);	
			Instantiate(ArmyJeepDestructionPrefab, ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			Invoke("DisableExplosionBool5", 0.5f);
		}
		
		if(EnableMine6 == true)
		{
			Invoke("EnableExplosion6", 1.0f);
			EnableMine6 = false;
		}
		if(PlayerPrefs.GetString ("EnableBomb") == "True")
		{
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint6.transform.position) <= 5.0f)
			{
				EnableMine6 = true;
				GetComponent <CanControlScript>().Breakfunction();
				transform.Translate(0.0f,15.0f*Time.deltaTime,0.0f);
				transform.Rotate(0.0f, 0.0f, 25.0f *Time.deltaTime);
				PlayerPrefs.SetString ("EnableBomb","False");
			}
			if( Vector3.Distance( ArmyJeep.transform.position , HitPoint6.transform.position) <= 10.0f && !bombsoundbool)
			{
				audio.PlayOneShot (BombExplosionSound,2.0f) ;
				bombsoundbool = true;
			}
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint6.transform.position) >= 70.0f)
            {
                Danger_Bool3 = false;
            }
            if (Vector3.Distance(ArmyJeep.transform.position, HitPoint6.transform.position) <= 70.0f)
            {
                Danger_Bool3 = true;
            }
		}
		if(ExplosionBool6 == true)
		{
			ExplosionBool6 = false;
			ExplosionClone=Instantiate (Mine2, HitPoint6.transform.position , Quaternion.identity)as GameObject; 
		    Camera.main.fieldOfView = 80;
			Destroy (ExplosionClone, 0.5f);	
			Instantiate(ArmyJeepDestructionPrefab, ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt("PlayerHealth")-100);
			Handheld.Vibrate();
			Invoke("DisableExplosionBool6", 0.5f);
		}
			
		
		
		// The mission clock runs while StartButton is "True", so clearing that pref pauses it, and
		// past 300 on its own, as the branches below clear that pref.
		if(PlayerPrefs.GetString ("StartButton") == "True" || MainTimer > 300.0f)
		{
			MainTimer = MainTimer + Time.deltaTime;
		}
		// Windows are checked top-down, and boundary values go to the earlier window (306 goes to
		// the first). Between 300 and 303, and between 315 and 318, no window matches, so the
		// final branch clears "StartButton". For example, at 301.5 s only the final branch runs,
		// and the clock keeps counting because it is past 300.
		if(MainTimer >= 303.0f && MainTimer <= 306.0f)
		{//: 303 -306
			DestructionAnimationCamera.SetActive(true);
			DestructionAnimationCamera.transform.Translate (40.0f * Time.deltaTime,0.0f,0.0f);
			MainCamera.SetActive(false);
			// Setting this on every frame of the window queues many delayed explosions (see the
			// `EnableMine` block above). Marking objectives complete here also affects anything
			// else that reads "CompleteObjectives".
			EnableMine = true;
			PlayerPrefs.SetString ("CompleteObjectives","True");
		}
		else if(MainTimer >= 306.0f && MainTimer <= 310.0f)
		{//: 306 -310
			DestructionAnimationCamera.SetActive(true);
			DestructionAnimationCamera.transform.Translate (40.0f * Time.deltaTime,0.0f,0.0f);
		}
		else if(MainTimer >= 310.0f && MainTimer <= 315.0f)
		{//: 310 -315
			DestructionAnimationCamera.SetActive(false);
			DestructionAnimationCamera1.SetActive(true);
			DestructionAnimationCamera1.transform.Translate (40.0f * Time.deltaTime,0.0f,0.0f);
			MainCamera.SetActive(false);
			EnableMine1 = true;
		}
		else if(MainTimer >= 318.0f)
		{
			// From 318 s this calls `CallGameOver` on every frame.
			GetComponent<CanControlScript>().CallGameOver();
		}
		else if(MainTimer <= 300.0f)
		{
			DestructionAnimationCamera.SetActive(false);
			MainCamera.SetActive(true);
		}
		else if(MainTimer >= 300.0f)
		{
			PlayerPrefs.SetString ("StartButton","False");
		}
		
		// The pref is applied on every frame. The driving script therefore stays disabled until
		// `EnableControls` or another script sets "CanControls" to "True".
		if(PlayerPrefs.GetString ("CanControls") == "True")
		{
			CanControls.enabled = true;
		}
		else
		{
			CanControls.enabled = false;
		}
		
		// Only one zone sequence runs per frame, and the first zone has priority. Entering the
		// next zone resets the earlier timer (`time` in "Majic1", `time1` in "Majic2") so that the
		// later branch can be reached.
		if (time >= 3.0f)
		{
			// When ArmyMan1 comes within 20 units of `BusEndPoint`, the walkers are swapped for
			// the next group, the clock restarts and the main camera returns. Resetting `time`
			// ends this branch.
			if (Vector3.Distance(ArmyMan1.transform.position, BusEndPoint.transform.position) <= 20.0f)
			{
				ArmyMan1.SetActive(false);
				PlayerPrefs.SetString ("StartButton","True");
				ArmyMan3.SetActive(false);
				ArmyMan4.SetActive(false);
				ArmyMan2.SetActive(true);
				ArmyMan5.SetActive(true);
				ArmyMan6.SetActive(true);
				time = 0;
				MainCamera.SetActive(true);
				Camera.main.fieldOfView = 35;
	            ArmyManCamera.SetActive(false);
			}
			else
			{
				PlayerPrefs.SetString ("StartButton","False");
				ArmyMan1.SetActive(true);
				ArmyMan3.SetActive(true);
				ArmyMan4.SetActive(true);
				// Each walker moves 5 units per second toward the end point. For example, at 60
				// fps that is about 0.083 units per frame. The follow camera replaces the main
				// camera while they walk.
				ArmyMan1.transform.position = Vector3.MoveTowards (ArmyMan1.transform.position, BusEndPoint.transform.position, 5 * Time.deltaTime);
				ArmyMan1.animation.Play("Walking");
				ArmyMan1.transform.LookAt(BusEndPoint.transform);
				ArmyMan1.SetActive(true);
				
                ArmyMan3.transform.position = Vector3.MoveTowards(ArmyMan3.transform.position, BusEndPoint.transform.position, 5.0f * Time.deltaTime);
                ArmyMan3.animation.Play("Walking");
                ArmyMan3.transform.LookAt(BusEndPoint.transform);
                ArmyMan3.SetActive(true);

               
                ArmyMan4.transform.position = Vector3.MoveTowards(ArmyMan4.transform.position, BusEndPoint.transform.position, 5.0f * Time.deltaTime);
                ArmyMan4.animation.Play("Walking");
                ArmyMan4.transform.LookAt(BusEndPoint.transform);
                ArmyMan4.SetActive(true);
				MainCamera.SetActive(false);
	            ArmyManCamera.SetActive(true);
			}
			GlowPoint1.SetActive(false);
		}
		else if(time1 >= 3.0f)
		{
			// Second zone finished: the mission clock resumes and ArmyMan2 is replaced by its glow
			// marker.
			GlowPoint2.SetActive(false);
			PlayerPrefs.SetString ("StartButton","True");
			Camera.main.fieldOfView = 80;
			ArmyMan2.SetActive(false);
			ArmyManGlow2.SetActive(true);
		}
		else if(time2 >= 5.0f)
		{
			// `time2` is never reset in this code, so this branch runs on every later frame. Each
			// frame stops the clock and queues `EnableLevelComplete` for 3 s later.
			PlayerPrefs.SetString ("StartButton","False");
			Invoke ("EnableLevelComplete",3.0f);
			ArmyMan5.SetActive(false);
			GlowPoint3.SetActive(false);
			Camera.main.fieldOfView = 80;
			ArmyManGlow3.SetActive(true);
		}
	}
	
	/// <summary>
	/// Runs through `Invoke` from the third zone's branch. It sets the pref that other scripts read
	/// to finish the level.
	/// </summary>
	void EnableLevelComplete()
	{
		PlayerPrefs.SetString ("LevelComplete","True");
	}
	
	/// <summary>
	/// Fires 3 s after `EnableMine` is seen. It starts the per-frame `Mine1` spawning in `Update`,
	/// which `DisableExplosionBool` stops 1 s later.
	/// </summary>
	void EnableExplosion1()
	{
		ExplosionBool = true;
		EnableMine = false;
	}
	void DisableExplosionBool()
	{
		ExplosionBool = false;
	}
	
	void EnableExplosion2()
	{
		ExplosionBool1 = true;
		EnableMine1 = false;
	}
	void DisableExplosionBool1()
	{
		ExplosionBool1 = false;
	}
	
	/// <summary>
	/// Fires 1 s after mine 3 triggers. `Update` consumes the flag on its next frame and clears it
	/// straight away, so the destruction runs once. Mines 4 to 6 use their matching pairs the same
	/// way.
	/// </summary>
	void EnableExplosion3()
	{
		ExplosionBool3 = true;
		EnableMine3 = false;
	}
	void DisableExplosionBool3()
	{
		ExplosionBool3 = false;
	}
	
	void EnableExplosion4()
	{
		ExplosionBool4 = true;
		EnableMine4 = false;
	}
	void DisableExplosionBool4()
	{
		ExplosionBool4 = false;
	}
	
	void EnableExplosion5()
	{
		ExplosionBool5 = true;
		EnableMine5 = false;
	}
	void DisableExplosionBool5()
	{
		ExplosionBool5 = false;
	}
	
	void EnableExplosion6()
	{
		ExplosionBool6 = true;
		EnableMine6 = false;
	}
	void DisableExplosionBool6()
	{
		ExplosionBool6 = false;
	}
	
	/// <summary>
	/// Called on every physics step while this object's collider overlaps a trigger. The zone's tag
	/// decides which timer grows and which objects appear. "Counter" steps through 1, 2 and 3 as
	/// the zones are reached.
	/// </summary>
	void OnTriggerStay(Collider other) 
	{
		if(other.gameObject.tag == "Majic")
		{
			PlayerPrefs.SetString ("CompleteObjectives","False");
			// The timer is exactly 0 only on the first step inside the zone, so the pickup sound
			// plays once per entry.
			if (time == 0)
				audio.PlayOneShot (GlowPickSound,1.0f) ;
			PlayerPrefs.SetInt ("Counter", 1);
			PlayerPrefs.SetInt ("Counter1", 1);
			House1.SetActive(true);
			GlowPoint2.SetActive(true);
	        Camera.main.fieldOfView = 80;
			GetComponent <CanControlScript>().Breakfunction();
            // Brakes on every step so the vehicle stays parked in the zone while the 3-second
            // count builds up.
            time = Time.deltaTime + time;
            MainCamera.transform.Rotate(5.0f * Time.deltaTime, 0.0f, 0.0f);
		}
		else if(other.gameObject.tag == "Majic1")
		{
			if (time1 == 0)
				audio.PlayOneShot (GlowPickSound,1.0f) ;
			House1.SetActive(true);
			PlayerPrefs.SetInt ("Counter1", 7);
			PlayerPrefs.SetString ("StartButton","False");
			PlayerPrefs.SetString ("CompleteObjectives","False");
			// Clearing the first zone's timer lets `Update` move past its branch to the `time1`
			// branch.
			time = 0;
			GlowPoint3.SetActive(true);
			PlayerPrefs.SetInt ("Counter", 2);
	        Camera.main.fieldOfView = 80;
            time1 = Time.deltaTime + time1;			
            GetComponent <CanControlScript>().Breakfunction();
		}
		else if(other.gameObject.tag == "Majic2")
		{
			if (time2 == 0)
				audio.PlayOneShot (GlowPickSound,1.0f) ;
			PlayerPrefs.SetString ("StartButton","False");
			PlayerPrefs.SetString ("CompleteObjectives","False");
			ArmyMan5.SetActive(false);
			// Clearing `time1` lets `Update` move past the second zone's branch to the `time2`
			// branch.
			time1 = 0;
            time2 = Time.deltaTime + time2;
			GetComponent <CanControlScript>().Breakfunction();
			PlayerPrefs.SetInt ("Counter", 3);			
		}
		
	}
	
	/// <summary>
	/// Draws the danger warning, the rotating ignition-key button and the intro skip button. Sizes
	/// are fractions of the screen size cached at creation.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = ArmyPickingSkin;
        if (Danger_Bool == true || Danger_Bool1 == true || Danger_Bool2 == true || Danger_Bool3 == true)
        {
            GUI.DrawTexture(new Rect(SW * 0.05f, SH * 0.4f, SW * 0.1f, SH * 0.16f), Danger_texture);
        }
		
		pivotPoint = new Vector2 (SW*0.15f, SH*0.7f);
		// The rotation applies to every control drawn after it in this call, including the skip
		// button. Each ignition press turns it by a further -90 degrees.
		GUIUtility.RotateAroundPivot (rotAngle, pivotPoint);
		if(EngineBool == true)
		{
			// The skin must have at least 26 custom styles, because indices 20 and 25 are used.
			// The button rectangle is shifted 25 pixels up and left from the pivot.
			if(GUI.Button(new Rect(SW*0.15f - 25,SH*0.7f - 25,SW*0.15f,SH*0.14f),string.Empty, ArmyPickingSkin.customStyles[20]))
			{
				// One press starts the ignition sound and queues `EnableControls` for 1 s later.
				// The button stays visible until that call clears `EngineBool` and "NullBoolean",
				// so pressing again within that second queues another call.
				rotAngle -= 90;
				KeyBool = false;
				Ignition_Sound.SetActive (true);
				Invoke("EnableControls", 1.0f);
				PlayerPrefs.SetString ("SoundBool", "True");
			}
		}
		if(TypingBool ==  true)
		{
			// Same effect as pressing Escape in `Update`: it skips the typing intro and brings up
			// the jeep and its ignition button.
			if(GUI.Button(new Rect(SW*0.05f,SH*0.8f,SW*0.18f,SH*0.12f),string.Empty,ArmyPickingSkin.customStyles[25]))
			{
				EngineBool = true;
				KeyBool = true;
				Army_Jeep.SetActive (true);
				TypingBool = false;
				PlayerPrefs.SetString ("NullBoolean","True");
			}
		}
	}
	
	/// <summary>
	/// Runs 1 s after ignition. It shows the helicopters, starts the mission clock, enables the
	/// driving script through "CanControls" and hides the ignition button.
	/// </summary>
	void EnableControls()
	{
		Heli1.SetActive (true);
		Heli2.SetActive (true);
		Heli3.SetActive (true);
		
		PlayerPrefs.SetString ("StartButton", "True");
		PlayerPrefs.SetString ("CanControls","True");
		EngineBool = false;
		PlayerPrefs.SetString ("NullBoolean","False");
	}
}
