/*
 * Runs the jeep mission. It counts down a fuel clock for each objective, takes jeep health away on
 * collisions and hazard triggers, and steps an Objective index through the TargetDropPoint
 * markers. Update writes health and the remaining whole seconds to PlayerPrefs every frame, and it
 * schedules MissionFailed once either value reaches zero. Staying three seconds in a TargetPoint
 * trigger advances the objective. The first and last stages also run an officer walk with the main
 * camera off, until the walker gets near its end point. Explosives triggers chain Explosion,
 * AfterExplosion and TurnOnGravity through timed Invoke calls, and LevelCompleted adds stars from
 * the saved time and health.
 */
using UnityEngine;


public class SecurePickingOfficer : MonoBehaviour 
{
	public GameObject ArmyJeep, MainCamera,OfficerToPickWalk;
	public Transform OfficerPickEndPoint;
	public GameObject[] TargetDropPoint;

	public GameObject JeepGunner;
	public GameObject OfficerPickedWalk;
	public Transform OfficerPickedEndPoint;

	public GameObject SlidingGate;
	

	/// <summary>
	/// Index into both ObjFuelTime and TargetDropPoint. It starts at 0, so each array needs an
	/// entry for every stage that is reached.
	/// </summary>
	int Objective = 0;
	
	
	/// <summary>
	/// Seconds spent so far inside the current TargetPoint trigger. It is reset on exit and after
	/// each completed three-second check.
	/// </summary>
	float timeToStay;

	public float[] ObjFuelTime;
	/// <summary>
	/// Reset to 0 at each stage change, so every objective gets its own budget from ObjFuelTime.
	/// Update recomputes RemainFuelTime as that budget minus this value.
	/// </summary>
	float ElapseFuelTime;
	public float RemainFuelTime;

	public GameObject Base;

    public GameObject ExplosionBig;
    GameObject ExplosionClone;

	GameObject ArmyJeepDestroyClone;
	public GameObject ArmyJeepDestroy;

	public GameObject Smoke;
	public CameraShake CameraShakeScript;



	public GameObject RockEntr,RockExt,RockFall;
	GameObject RockClone;

	public GameObject[] ExplosionPoint;

	/// <summary>
	/// Remaining fuel captured at the last stage change, which LevelCompleted turns into stars.
	/// </summary>
	public float  SavedTime;
	float StarsWin;


	/// <summary>
	/// Starts at 100 and falls with collisions. At 0 or below, Update schedules MissionFailed; at
	/// 30 or below, Smoke is shown.
	/// </summary>
	float ArmyJeepHealth = 100;

    public AudioSource myAudio;

    public AudioClip CollisionSound, ExpStayAwaySound;
	public GameObject ArmyJeepMeshRend;

	// Use this for initialization
	void Start () 
	{
		JeepGunner.SetActive (false);
		OfficerToPickWalk.SetActive (false);
		OfficerPickedWalk.SetActive (false);

		// Only the first drop marker is visible at start. The walkers and gunner appear later as
		// stages are reached.
		TargetDropPoint [0].SetActive (true);
		TargetDropPoint [1].SetActive (false);

		Smoke.SetActive (false);
		SavedTime = 0;

		
		
						
	}
	

	
	void Update ()
    {
        // Health, and the remaining time floored to whole seconds, are published every frame
        // through PlayerPrefs.
        PlayerPrefs.SetFloat("ArmyJeepHealth", ArmyJeepHealth);
		PlayerPrefs.SetFloat("RemTime", Mathf.FloorToInt(RemainFuelTime));

		ElapseFuelTime += Time.deltaTime;
		// Example: with ObjFuelTime[Objective] = 120 and 30.5 s elapsed, RemainFuelTime is 89.5
		// and RemTime is stored as 89.
		RemainFuelTime = ObjFuelTime [Objective] - ElapseFuelTime;

		// The condition is tested every frame, so while it holds a new delayed MissionFailed call
		// is queued each frame.
		if (RemainFuelTime <= 0)
		{
			Invoke ("MissionFailed", 2f);

			Debug.Log ("Time Finished");
		}
		if (ArmyJeepHealth <= 0) 
		{
			Invoke ("MissionFailed", 2f);
			Debug.Log ("Jeep Damaged");
		}

	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "TargetPoint")
		{
			timeToStay += Time.deltaTime;
				// After three seconds the stage logic runs, and timeToStay returns to 0 at the
				// end. The check therefore repeats every further three seconds while the jeep
				// stays, which is how the distance tests below get retried.
				if (timeToStay >= 3f) 
				{
					// StartButton is False while a stage is being handled and goes back to True
					// when the stage advances.
					PlayerPrefs.SetString ("StartButton", "False");
					
					Debug.Log(Vector3.Distance(OfficerToPickWalk.transform.position, OfficerPickEndPoint.position));
					// Stage 0 shows the officer walker with the main camera off. The stage
					// completes on a later check once the walker is within 40 units of
					// OfficerPickEndPoint.
					if (Objective == 0)
					{
						OfficerToPickWalk.SetActive (true);
						MainCamera.SetActive (false);
                        Debug.Log(Vector3.Distance(OfficerToPickWalk.transform.position, OfficerPickEndPoint.position));
						if (Vector3.Distance(OfficerToPickWalk.transform.position, OfficerPickEndPoint.position) <= 40) 
						{

                            Debug.Log("objective 1 ol");
							MainCamera.SetActive (true);
							OfficerToPickWalk.SetActive (false);
							JeepGunner.SetActive (true);
							PlayerPrefs.SetString ("StartButton", "True");
							// Time left is saved before ElapseFuelTime resets, so the next stage
							// starts with a fresh budget from ObjFuelTime[Objective].
							SavedTime = RemainFuelTime;

							ElapseFuelTime = 0f;
                            
							// The current marker is hidden, Objective advances, and the next
							// marker is shown. From stage 0 this goes from TargetDropPoint[0] to
							// [1].
							TargetDropPoint [Objective].SetActive (false);
							Objective++;
							Debug.Log (Objective);
							TargetDropPoint [Objective].SetActive (true);
						}
					}

					else if(Objective != 5)
					{

						// Stages other than 0 and 5 advance at once, with no walk sequence.
						TargetDropPoint [Objective].SetActive (false);
						Objective++;

						TargetDropPoint [Objective].SetActive (true);
						SavedTime = RemainFuelTime;
					

						ElapseFuelTime = 0f;
						PlayerPrefs.SetString ("StartButton", "True");
					}

					else
					{
						// Final stage (Objective 5): the picked-officer walker plays with the
						// camera off. The level completes once it is within 10 units of
						// OfficerPickedEndPoint.
						OfficerPickedWalk.SetActive (true);
						MainCamera.SetActive (false);
						Debug.Log(Vector3.Distance(OfficerToPickWalk.transform.position, OfficerPickEndPoint.position));
						if (Vector3.Distance(OfficerPickedWalk.transform.position, OfficerPickedEndPoint.position) <= 10) 
						{
							Debug.Log ("MissionAccomplished");
							MainCamera.SetActive (true);
							SavedTime = RemainFuelTime;

							ElapseFuelTime = 0f;
							TargetDropPoint [Objective].SetActive (false);

							// LevelCompleted runs one second later and reads SavedTime and
							// ArmyJeepHealth as they are at that point.
							Invoke("LevelCompleted",1f);
						}
					}
					timeToStay = 0f;
				} 

		}
		else if (other.gameObject.tag == "SlidingGateOpen")
		{
			

			// While the jeep stays in the gate trigger, the gate moves 1 unit a second along its
			// own x axis as long as its local x is below 5.8.
			if(SlidingGate.transform.localPosition.x <5.8)
			{
				SlidingGate.transform.Translate(1f*Time.deltaTime,0f,0f);
			}

		}

	}


	void OnCollisionEnter (Collision collision)
	{
        // Any tag other than Terrain and AmmoCrates costs health by impact speed: above 60 takes
        // 30, above 30 takes 20, above 20 takes 15, and slower hits take 10. Harder hits play the
        // sound louder. Example: a relative speed of 45 takes 20.
        if (collision.gameObject.tag != "Terrain"  && collision.gameObject.tag != "AmmoCrates")
		{
			if (collision.relativeVelocity.magnitude > 60)
			{
                
                
				ArmyJeepHealth -= 30;

                Debug.Log("ArmyJeepHealth Reduced by 30");

                audio.PlayOneShot(CollisionSound, 1.0F);
                
                

			}
			else if (collision.relativeVelocity.magnitude > 30)
			{
                
                
				ArmyJeepHealth -= 20;

                Debug.Log("ArmyJeepHealth Reduced by 20");

                audio.PlayOneShot(CollisionSound, 0.5F);


			}

            else if (collision.relativeVelocity.magnitude > 20)
            {


                ArmyJeepHealth -= 15;

                Debug.Log("ArmyJeepHealth Reduced by 15");

                audio.PlayOneShot(CollisionSound, 0.3F);

            }


            else 
			{
				ArmyJeepHealth -= 10;
                audio.PlayOneShot(CollisionSound, 0.1F);
                Debug.Log("ArmyJeepHealth Reduced by 10");
			}
		}
        else if (collision.gameObject.tag == "Terrain")
        {
            // Terrain hits cost less: above 50 takes 5, above 30 takes 3, above 15 takes 2. Slower
            // ground contact costs nothing, and AmmoCrates never cost health.
            if (collision.relativeVelocity.magnitude > 50)
            {
                ArmyJeepHealth -= 5;
                
                Debug.Log("ArmyJeepHealth Terrain Reduced by 5");
                audio.PlayOneShot(CollisionSound, 1.0F);
            }
            else if (collision.relativeVelocity.magnitude > 30)
            {
                ArmyJeepHealth -= 3;

                Debug.Log("ArmyJeepHealth  Terrain Reduced by 3");
                audio.PlayOneShot(CollisionSound, 0.5F);

            }
            else if (collision.relativeVelocity.magnitude > 15)
            {
                 
                ArmyJeepHealth -= 2;

                Debug.Log("ArmyJeepHealth Terrain Reduced by 2");
                audio.PlayOneShot(CollisionSound, 0.3F);

            }
        }
		// Smoke switches on once health is 30 or below, and nothing in this method switches it
		// off.
		if (ArmyJeepHealth <= 30)
		{
			Smoke.SetActive(true);
		}
	}


    void OnTriggerEnter(Collider other)
    {
        
		if (other.gameObject.tag == "DownTheRiver")
		{
			
			// Health 0 makes Update schedule MissionFailed on the next frame.
			ArmyJeepHealth = 0;
            Debug.Log("Go For Fishing.......");
			
			
		}
		else if (other.gameObject.tag == "RockArea")
		{
			
			// Entering a RockArea drops a RockFall at the entry marker; leaving one drops another
			// at the exit marker.
			RockClone = (GameObject)Instantiate (RockFall, RockEntr.transform.position, RockEntr.transform.rotation);  
			
		}

        else if (other.gameObject.tag == "Explosives")
        {


            // The warning sound plays, and the explosion sequence starts two seconds later.
            myAudio.PlayOneShot(ExpStayAwaySound, 1.0F);
            Invoke("Explosion", 2f);
           	
		}
    }

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "SlidingGateOpen")
		{
			
			// Closing starts one second after the jeep leaves the gate trigger.
			Invoke("SlidingGateClose",1f);
			timeToStay = 0f;
			
		}
		else if (other.gameObject.tag == "TargetPoint")
		{
			timeToStay = 0f;
		}
		else if (other.gameObject.tag == "BaseActivator")
		{
			
			Base.SetActive (true);
		}
        else if (other.gameObject.tag == "RockArea")
        {

            RockClone = (GameObject)Instantiate (RockFall, RockExt.transform.position, RockExt.transform.rotation);
            
        }
	}

    void Explosion()
    {
        // One ExplosionBig is spawned at each of the first seven ExplosionPoint entries.
        // ExplosionClone keeps only the last one, so only that one gets the timed Destroy below.
        ExplosionClone = (GameObject)Instantiate(ExplosionBig, ExplosionPoint[0].transform.position, ExplosionPoint[0].transform.rotation);
        ExplosionClone = (GameObject)Instantiate(ExplosionBig, ExplosionPoint[1].transform.position, ExplosionPoint[1].transform.rotation);
        ExplosionClone = (GameObject)Instantiate(ExplosionBig, ExplosionPoint[2].transform.position, ExplosionPoint[2].transform.rotation);
        ExplosionClone = (GameObject)Instantiate(ExplosionBig, ExplosionPoint[3].transform.position, ExplosionPoint[3].transform.rotation);
        ExplosionClone = (GameObject)Instantiate(ExplosionBig, ExplosionPoint[4].transform.position, ExplosionPoint[4].transform.rotation);
        ExplosionClone = (GameObject)Instantiate(ExplosionBig, ExplosionPoint[5].transform.position, ExplosionPoint[5].transform.rotation);
        ExplosionClone = (GameObject)Instantiate(ExplosionBig, ExplosionPoint[6].transform.position, ExplosionPoint[6].transform.rotation);
       
        Camera.main.fieldOfView = 100;
        
        
        
      

        Destroy(ExplosionClone, 3);
        Destroy(GameObject.FindWithTag("Explosives"), 2);
        // Half a second later AfterExplosion swaps in the wrecked jeep.
        Invoke("AfterExplosion", 0.5f);
        Handheld.Vibrate();

    }

    void SlidingGateClose()
    {
		// Invoking with a 0 delay schedules this method again. The gate therefore moves back 2
		// units a second toward local x 0 in repeated steps until x is 0 or less.
		if(SlidingGate.transform.localPosition.x >0)
		{
			SlidingGate.transform.Translate(-2f*Time.deltaTime,0f,0f);
			Invoke("SlidingGateClose",0f);
            Debug.Log("SlidingGate exit");
		}
		
    }

	void AfterExplosion()
	{
        // The wreck spawns at the jeep's pose while the jeep mesh is hidden and the jeep's gravity
        // is off. The wreck's gravity turns on three seconds later in TurnOnGravity, and health 0
        // lets Update run MissionFailed.
        ArmyJeepDestroyClone = (GameObject)Instantiate(ArmyJeepDestroy, ArmyJeep.transform.position, ArmyJeep.transform.rotation);
		Invoke ("TurnOnGravity",3f);
		ArmyJeepMeshRend.SetActive(false);
		ArmyJeep.rigidbody.useGravity = false;
		ArmyJeepHealth = 0;
	}

    void TurnOnGravity()
    {
		ArmyJeepDestroyClone.rigidbody.useGravity = true;
		GameObject explosives = GameObject.FindWithTag("Explosives");
		if(explosives != null)
			explosives.SetActive(false);
    }

	void LevelCompleted()
	{
		
		PlayerPrefs.SetString("LevelCompleted","True");
		PlayerPrefs.SetString ("Level5Cleared", "True");
		
			Debug.Log(PlayerPrefs.GetFloat("Stars") );
		// Example: SavedTime 100 and health 60 give 0.5 + 0.3 + 1 = 1.8 stars, which are added to
		// the stored Stars total.
		StarsWin = SavedTime * 0.005f + ArmyJeepHealth * 0.005f + 1;
		
		PlayerPrefs.SetFloat("Stars",PlayerPrefs.GetFloat("Stars") + StarsWin);

		
		Debug.Log (SavedTime);
		Debug.Log (ArmyJeepHealth);
		Debug.Log(PlayerPrefs.GetFloat("Stars") );
	}

	void MissionFailed()
	{
		// Only the GameOver flag in PlayerPrefs is set here.
		PlayerPrefs.SetString("GameOver","True");
		Debug.Log ("MissionFailed............ You are Out of Fuel");
	}
	
	// Star refills from VehicleControlScript on the same jeep: health and the fuel clock live here.
	void RefillHealth(float health) { ArmyJeepHealth += health; }
	/// <summary>
	/// Lowering elapsed time raises RemainFuelTime by that many seconds on the next Update.
	/// </summary>
	void RefillTime(float seconds) { ElapseFuelTime -= seconds; }
}
