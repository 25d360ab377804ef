/*
 * Runs a two-objective jeep mission in which each objective has its own fuel clock, collisions and
 * triggers wear down jeep health, and PlayerPrefs passes health, remaining time and outcome flags
 * to other scripts. A three-second stay on a TargetPoint first waits for the artillery link flag
 * that ArtillaryConctrScript writes. Once linked, it swaps the static artillery for the towed one
 * and shows the drop point. A second stay completes the level, and Update schedules failure
 * whenever time or health reaches zero.
 */
using UnityEngine;

public class ArtilaryPickngScript : MonoBehaviour {

	//for camera
	public GameObject ArmyJeep;
	public GameObject ArmyJeepDriver;
	public GameObject MainCamera;
	public GameObject ArtilaryConctCam;

	//plates to drop artillary
	public GameObject ArtillaryDropPoint;
	public GameObject ArtillaryPickPoint;


	//for transformation
	public GameObject ArtillaryTrans;
	public GameObject ArtillaryStatic;
	public GameObject SlidingGate;
	/// <summary>
	/// Indexes ObjFuelTime: 0 before the artillery is attached and 1 after, so ObjFuelTime needs
	/// two entries.
	/// </summary>
	int Objective;
	float timeToStay;

	//for bursting
	public float[] ObjFuelTime;
	float ArmyJeepHealth=100;
	float ElapseFuelTime;
	public float RemainFuelTime;
    public GameObject Base;

	//for smoke
	public GameObject Smoke;

	//for short cuts
	public GameObject RockEntr,RockExt;
	public GameObject RockFall;
	GameObject RockClone;

	//for score updation
	public float SavedTime;

	float StarsWin;

	//for audio
	public AudioSource myAudio;
	public AudioClip CollisionSound;


	// Use this for initialization
	void Start () {
		ArtillaryTrans.SetActive(false);
		ArtillaryPickPoint.SetActive(true);
		ArtillaryDropPoint.SetActive(false);
		Smoke.SetActive(false);
		SavedTime=0;
	}
	
	// Update is called once per frame
	void Update () {
		// These writes come before the clock update, so the stored values lag one frame behind;
		// RemTime is floored, so 12.7 s is stored as 12.
		PlayerPrefs.SetFloat("ArmyJeepHealth",ArmyJeepHealth);
		PlayerPrefs.SetFloat("RemTime",Mathf.FloorToInt(RemainFuelTime));
		ElapseFuelTime+=Time.deltaTime;
		RemainFuelTime=ObjFuelTime[Objective]-ElapseFuelTime;

		if(RemainFuelTime <= 0)
		{
			// Each frame the condition holds schedules another MissionFailed two seconds later.
			Invoke("MissionFailed",2);
			Debug.Log("Time Finished");
		}

		if(ArmyJeepHealth <= 0)
		{
			Invoke("MissionFailed",2);
			Debug.Log("Jeep Damaged");
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "TargetPoint")
		{
			timeToStay+=Time.deltaTime;
			if(timeToStay >=3)
			{
				if(Objective == 0)
				{
					MainCamera.SetActive(false);
					ArtilaryConctCam.SetActive(true);
					Debug.Log(PlayerPrefs.GetString("IsArtilaryConctd"));
				// Until the flag reads "True" the link camera stays on and timeToStay is reset
				// below, so each new check needs another three seconds in the trigger.
				if(PlayerPrefs.GetString("IsArtilaryConctd")=="True")
				{
					SavedTime=RemainFuelTime;
					ElapseFuelTime=0;
					ArtillaryPickPoint.SetActive(false);
					Destroy(ArtillaryStatic);
					Objective++;
					ArtillaryDropPoint.SetActive(true);
					ArtillaryTrans.SetActive(true);
					MainCamera.SetActive(true);
					ArtilaryConctCam.SetActive(false);
				}

				}
				else
				{
					ArtillaryDropPoint.SetActive(false);
					SavedTime=RemainFuelTime;
					ElapseFuelTime=0;
					// SavedTime now holds the second objective's remaining time, which is what
					// LevelCompleted scores.
					Invoke("LevelCompleted",2);
				}
			timeToStay=0;
			}
		}
		else if(other.gameObject.tag == "SlidingGateOpen")
		{
			// Slides the gate along its own x axis at one unit per second while the jeep stays in
			// the trigger, until its local x reaches 5.8.
			if(SlidingGate.transform.localPosition.x < 5.8)
			{
				SlidingGate.transform.Translate(1*Time.deltaTime,0,0);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		// Damage depends on impact speed: above 70 costs 30, above 40 costs 20, above 20 costs 15
		// and anything slower costs 10, so a 45 unit/s hit costs 20; ammo crates cost nothing.
		if(collision.gameObject.tag!="Terrain" && collision.gameObject.tag!="AmmoCrates")
		{
			if(collision.relativeVelocity.magnitude > 70)
			{
				ArmyJeepHealth = ArmyJeepHealth - 30;
				Debug.Log("ArmyJeepHealth Reduced by 30");
				audio.PlayOneShot(CollisionSound,1f);
			}
			else if(collision.relativeVelocity.magnitude > 40)
			{
				ArmyJeepHealth = ArmyJeepHealth - 20;
				Debug.Log("ArmyJeepHealth Reduced by 20");
				audio.PlayOneShot(CollisionSound,.5f);
			}
			else if(collision.relativeVelocity.magnitude > 20)
			{
				ArmyJeepHealth = ArmyJeepHealth - 15;
				Debug.Log("ArmyJeepHealth Reduced by 15");
				audio.PlayOneShot(CollisionSound,.3f);
			}
			else 
			{
				ArmyJeepHealth = ArmyJeepHealth - 10;
				audio.PlayOneShot(CollisionSound,.1f);
				Debug.Log("ArmyJeepHealth Reduced by 10");
			}
		}
		else if(collision.gameObject.tag == "Terrain")
		{
				// Terrain hits at 15 or slower cost nothing.
				if(collision.relativeVelocity.magnitude > 70)
				{
					ArmyJeepHealth = ArmyJeepHealth - 5;
					Debug.Log("ArmyJeepHealth Terrain Reduced by 5");
					audio.PlayOneShot(CollisionSound,1f);
				}
				else if(collision.relativeVelocity.magnitude > 40)
				{
					ArmyJeepHealth = ArmyJeepHealth - 3;
					Debug.Log("ArmyJeepHealth  Terrain Reduced by 3");
					audio.PlayOneShot(CollisionSound,.5f);
				}
				else if(collision.relativeVelocity.magnitude > 15)
				{
					ArmyJeepHealth = ArmyJeepHealth - 2;
					Debug.Log("ArmyJeepHealth Terrain Reduced by 2");
					audio.PlayOneShot(CollisionSound,.3f);
				}
		}

		// Within this class only Start hides the smoke again.
		if(ArmyJeepHealth <= 30)
		{
			Smoke.SetActive(true);
		}
	}

	void OnTriggerEnter(Collider other)
	{

		if(other.gameObject.tag == "DownTheRiver")
		{
			ArmyJeepHealth = 0;
			Debug.Log("Go For Fishing.......");
		}
		else if(other.gameObject.tag == "RockArea")
		{
			// RockClone keeps only the most recently spawned rock fall.
			RockClone=Instantiate(RockFall,RockEntr.transform.position,RockEntr.transform.rotation)as GameObject;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "SlidingGateOpen")
		{
			Invoke("SlidingGateClose",1);
			timeToStay=0;
		}
		else if(other.gameObject.tag == "TargetPoint")
		{
			timeToStay=0;
		}
        else if (other.gameObject.tag == "BaseActivator")
        {
            Base.SetActive(true);
        }
		else if(other.gameObject.tag == "RockArea")
		{
			RockClone=Instantiate(RockFall,RockExt.transform.position,RockExt.transform.rotation)as GameObject;
		}
	}

	void SlidingGateClose()
	{
		// Slides the gate back at two units per second and reschedules itself with no delay until
		// its local x is 0 or less.
		if(SlidingGate.transform.localPosition.x > 0)
		{
			SlidingGate.transform.Translate(-2*Time.deltaTime,0,0);
			Invoke("SlidingGateClose",0);
			Debug.Log("SlidingGate exit");
		}
	}

	void LevelCompleted()
	{
		PlayerPrefs.SetString("LevelCompleted","True");
		PlayerPrefs.SetString("Level6Cleared","True");
		// Example: 120 s saved and 70 health give 0.6 + 0.35 + 1 = 1.95 stars, which are added to
		// the stored total.
		StarsWin=((SavedTime*0.005f)+(ArmyJeepHealth*0.005f)+1);
		PlayerPrefs.SetFloat("Stars",PlayerPrefs.GetFloat("Stars")+StarsWin);
		Debug.Log(SavedTime);
		Debug.Log(ArmyJeepHealth);
		Debug.Log(PlayerPrefs.GetFloat("Stars"));
	}

	void MissionFailed()
	{
		PlayerPrefs.SetString("GameOver","True");
		Debug.Log("MissionFailed............ You are Out of Fuel");
	}

	// Star refills from VehicleControlScript on the same jeep: health and the fuel clock live here.
	void RefillHealth(float health) { ArmyJeepHealth += health; }
	/// <summary>
	/// Subtracting from elapsed time raises RemainFuelTime by the same amount on the next Update,
	/// so a 10 s refill turns 5 s left into 15 s.
	/// </summary>
	void RefillTime(float seconds) { ElapseFuelTime -= seconds; }
}
