/*
 * Runs a two-objective officer-transport mission with the same fuel clock, collision damage,
 * river, rock and gate handling as the artillery mission. After three seconds on a TargetPoint the
 * main camera turns off and an officer walk object is shown, and the objective advances only once
 * that object is within 15 units of its end point. Entering an Explosives trigger starts a timed
 * chain of Explosion, then AfterExplosion, then TurnOnGravity. The chain hides the jeep, spawns a
 * destroyed copy and zeroes health, which makes Update schedule MissionFailed.
 */
using UnityEngine;

public class BrgdrPickScript : MonoBehaviour {

    //for camera
	public GameObject ArmyJeep;
	public GameObject ArmyJeepDriver;
	public GameObject MainCamera;

    //points to move
	public Transform OfficerPickedEndPoint;
	public Transform OfficerToPickEndPoint;
	public GameObject[] TargetDropPoint;
	public GameObject OfficerPickedWalk;
	public GameObject OfficerToPickWalk;

	//for Sliding Gate;
	public GameObject SlidingGate;
	/// <summary>
	/// Indexes both ObjFuelTime and TargetDropPoint, so each needs at least two entries.
	/// </summary>
	int Objective;
	float timeToStay;

	//for bursting
	public float[] ObjFuelTime;
	float ArmyJeepHealth=100;
	float ElapseFuelTime;
	public float RemainFuelTime;
    public GameObject Base;

	//for explosion
	public GameObject ExplosionBig;

	//for cloning explosions
	GameObject ExplosionClone,ArmyJeepDestroyClone;

    public GameObject ArmyJeepDestroy;
	//for smoke
	public GameObject Smoke;

	//for camera effect
	public CameraShake CameraShakeScript;

	//for short cuts
	public GameObject RockEntr,RockExt;
    public GameObject RockFall;
     GameObject RockClone;

	//for explosion
	public GameObject[] ExplosionPoint;

	//for score updation
	public float SavedTime;

	float StarsWin;

	//for audio
	public AudioSource myAudio;
	public AudioClip CollisionSound;
	public AudioClip Concrete;
	public AudioClip ExpStayAwaySound;

	//for explosion
	public GameObject ArmyJeepMeshRend;

	// Use this for initialization
	void Start () {
		OfficerPickedWalk.SetActive(false);
		OfficerToPickWalk.SetActive(false);
		TargetDropPoint[0].SetActive(true);
		TargetDropPoint[1].SetActive(false);
		Smoke.SetActive(false);
		SavedTime=0;
	}
	
	// Update is called once per frame
	void Update () {
		// These writes come before the clock update, so the stored values lag one frame behind,
		// and RemTime is floored.
		PlayerPrefs.SetFloat("ArmyJeepHealth",ArmyJeepHealth);
		PlayerPrefs.SetFloat("RemTime",Mathf.FloorToInt(RemainFuelTime));
		ElapseFuelTime+=Time.deltaTime;
		RemainFuelTime=ObjFuelTime[Objective]-ElapseFuelTime;

		if(RemainFuelTime <= 0)
		{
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
			Debug.Log(Objective);
			if(timeToStay >=3)
			{
				// This is set to "False" each time the three seconds are reached, and only the
				// first officer's arrival sets it back to "True".
				PlayerPrefs.SetString("StartButton","False");
				Debug.Log(Vector3.Distance(OfficerToPickWalk.transform.position,OfficerToPickEndPoint.position));
				if(Objective == 0)
				{
					OfficerToPickWalk.SetActive(true);
					MainCamera.SetActive(false);
					Debug.Log(Vector3.Distance(OfficerToPickWalk.transform.position,OfficerToPickEndPoint.position));

					// This branch resets timeToStay only on arrival, so the distance is tested
					// every frame while the jeep stays; on arrival the fuel clock restarts and the
					// active drop point moves from index 0 to 1.
					if(Vector3.Distance(OfficerToPickWalk.transform.position,OfficerToPickEndPoint.position) <= 15)
					{
						Debug.Log("objective 1 ol");
						MainCamera.SetActive(true);
						OfficerToPickWalk.SetActive(false);
						PlayerPrefs.SetString("StartButton","True");
						SavedTime=RemainFuelTime;
						ElapseFuelTime=0;
						TargetDropPoint[Objective].SetActive(false);
						Objective++;
						Debug.Log(Objective);
						TargetDropPoint[Objective].SetActive(true);
						timeToStay=0;
					}
				}
				else
				{
					OfficerPickedWalk.SetActive(true);
					MainCamera.SetActive(false);
					// timeToStay is reset below whether or not the officer has arrived, so the
					// distance is tested again only after another three seconds in the trigger.
					if(Vector3.Distance(OfficerPickedWalk.transform.position,OfficerPickedEndPoint.position) <= 15)
					{
						MainCamera.SetActive(true);
						TargetDropPoint[Objective].SetActive(false);
						SavedTime=RemainFuelTime;
						// SavedTime holds the second objective's remaining time, which is what
						// LevelCompleted scores.
						Invoke("LevelCompleted",2);
						ElapseFuelTime=0;
					}
					timeToStay=0;
				}
			}
		}
		else if(other.gameObject.tag == "SlidingGateOpen")
		{
			if(SlidingGate.transform.localPosition.x < 5.8)
			{
				SlidingGate.transform.Translate(1*Time.deltaTime,0,0);
			}
		}
	}

	void OnCollisionEnter(Collision collision) 
	{
		// A 45 unit/s hit costs 20 health under these tiers, and ammo crates cost nothing.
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
				// Terrain costs 5, 3 or 2 for speeds above 70, 40 or 15, plays no sound, and
				// slower contact is free.
				if(collision.relativeVelocity.magnitude > 70)
				{
					ArmyJeepHealth = ArmyJeepHealth - 5;
					Debug.Log("ArmyJeepHealth Terrain Reduced by 5");
				}
				else if(collision.relativeVelocity.magnitude > 40)
				{
					ArmyJeepHealth = ArmyJeepHealth - 3;
					Debug.Log("ArmyJeepHealth  Terrain Reduced by 3");
				}
				else if(collision.relativeVelocity.magnitude > 15)
				{
					ArmyJeepHealth = ArmyJeepHealth - 2;
					Debug.Log("ArmyJeepHealth Terrain Reduced by 2");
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
			RockClone=Instantiate(RockFall,RockEntr.transform.position,RockEntr.transform.rotation)as GameObject;
		}
		else if(other.gameObject.tag == "Explosives")
		{
			myAudio.PlayOneShot(ExpStayAwaySound,1f);
			// The warning sound plays at once and the blast follows two seconds later, and each
			// entry schedules its own Explosion.
			Invoke("Explosion",2);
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

	void Explosion()
	{
		// ExplosionClone ends up holding only the seventh clone, so the Destroy below applies to
		// that clone alone.
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[0].transform.position,ExplosionPoint[0].transform.rotation)as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[1].transform.position,ExplosionPoint[1].transform.rotation)as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[2].transform.position,ExplosionPoint[2].transform.rotation)as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[3].transform.position,ExplosionPoint[3].transform.rotation)as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[4].transform.position,ExplosionPoint[4].transform.rotation)as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[5].transform.position,ExplosionPoint[5].transform.rotation)as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[6].transform.position,ExplosionPoint[6].transform.rotation)as GameObject;
		Camera.main.fieldOfView=80;
		Destroy(ExplosionClone,3);
		// Timeline from the blast: AfterExplosion runs at 0.5 s, the Explosives object is removed
		// at 2 s and TurnOnGravity runs at 3.5 s.
		Destroy(GameObject.FindWithTag("Explosives"),2);
		Invoke("AfterExplosion",.5f);
		Handheld.Vibrate();
	}

	void SlidingGateClose()
	{
		if(SlidingGate.transform.localPosition.x > 0)
		{
			SlidingGate.transform.Translate(-2*Time.deltaTime,0,0);
			// Slides the gate back at two units per second and reschedules itself with no delay
			// until its local x is 0 or less.
			Invoke("SlidingGateClose",0);
			Debug.Log("SlidingGate exit");
		}
	}

	void AfterExplosion()
	{
        // The destroyed copy spawns at the jeep's position and rotation, while the jeep itself has
        // its driver and mesh hidden and its gravity turned off.
        ArmyJeepDestroyClone=Instantiate(ArmyJeepDestroy,ArmyJeep.transform.position,ArmyJeep.transform.rotation)as GameObject;
		Invoke("TurnOnGravity",3);
		ArmyJeepDriver.SetActive(false);
		ArmyJeepMeshRend.SetActive(false);
		ArmyJeep.rigidbody.useGravity=false;
		// Zero health makes the next Update schedule MissionFailed.
		ArmyJeepHealth=0;
	}

	void TurnOnGravity()
	{
        ArmyJeepDestroyClone.rigidbody.useGravity=true;
		// Explosion destroyed the Explosives object 1.5 s earlier, so it may no longer be found.
		GameObject explosives = GameObject.FindWithTag("Explosives");
		if(explosives != null)
			explosives.SetActive(false);
	}

	void LevelCompleted()
	{
		PlayerPrefs.SetString("LevelCompleted","True");
		PlayerPrefs.SetString("Level9Cleared","True");
		// Example: 90 s saved and 40 health give 0.45 + 0.2 + 1 = 1.65 stars, which are added to
		// the stored total.
		StarsWin=((SavedTime*0.005f)+(ArmyJeepHealth*0.005f)+1);
		PlayerPrefs.SetFloat("Stars",PlayerPrefs.GetFloat("Stars")+StarsWin);
		Debug.Log(SavedTime);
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
	/// Subtracting from elapsed time raises RemainFuelTime by that amount on the next Update, so a
	/// 10 s refill turns 5 s left into 15 s.
	/// </summary>
	void RefillTime(float seconds) { ElapseFuelTime -= seconds; }
}
