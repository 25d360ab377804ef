using UnityEngine;

public class CaptnAssigndScript : MonoBehaviour {

	//The army jeep driven by the player
	public GameObject ArmyJeep;

	//Main Camera for disabling to control trigger action
	public GameObject MainCamera;

	//End points of the officer walk for each objective
	public Transform[] OfficerPickEndPoint;

	//For dropping the target on the level
	public GameObject[] TargetDropPoint;

	public GameObject JeepGunner;

	//For Calculating distance between Objective 
	public GameObject[] OfficerPickedWalk;
	public Transform[] OfficerPickStartPoint;

	//For Setting Sliding gate
	public GameObject SlidingGate;

	//Specifies the level objective like 1 in the first level.
	private int Objective;

	//Time specified for picking the official till an animation playes.  
	private float timeToStay;

	//Respective time for each give task for making the official in the jeep
	public float[] ObjFuelTime;
	private float ElapseFuelTime;
	public float RemainFuelTime;

	//Base activated when leaving the base activator
	public GameObject Base;

	//For instantiating the clone for explosion effects, Collision and other special affects
	public GameObject ExplosionBig;
	private GameObject ExplosionClone;

	//For setting the Army jeep health
	private float ArmyJeepHealth = 100f;

	//Storing destroy clone for making ArmyDestroy on explosion
	private GameObject ArmyJeepDestroyClone;
	public GameObject ArmyJeepDestroy;

	//For Making Smoke when life is low
	public GameObject Smoke;

	//Camera Shake Script reference
	public CameraShake CameraShakeScript;

	//For Instantiating Rocks and Play Models on 
	public GameObject RockEntr;
	public GameObject RockExt;
	public GameObject RockFall;
	private GameObject RockClone;

	//Multiple positions of explosion
	public GameObject[] ExplosionPoint;

	//For Saving Time and correlation to Stars by Player;
	public float SavedTime;
	private float StarsWin;

	//AudioSource for playing Ambient sound of staying away from explosion;
	public AudioSource myAudio;
	//For playing Audio when on collision with other points
	public AudioClip CollisionSound;

	public AudioClip ExpStayAwaySound;

	//Playing animation for making vehicle disappear after explosion
	public GameObject ArmyJeepMeshRend; 
	//------------START FUNCTION-------------------

	// Use this for initialization
	void Start () 
	{

		//Disabling the Gunner when traget position change for Picking the official
		JeepGunner.SetActive(false);
		
		//Deactivation of the walking officials
		OfficerPickedWalk[0].SetActive(false);
		OfficerPickedWalk[1].SetActive(false);
		OfficerPickedWalk[2].SetActive(false);
		OfficerPickedWalk[3].SetActive(false);
		
		//Target Drop point Initialization and deactivation of the rest target
		if(PlayerPrefs.GetString("StartCamAnim") =="False")
		{
			TargetDropPoint[0].SetActive(true);
			TargetDropPoint[1].SetActive(false);
			TargetDropPoint[2].SetActive(false);
			TargetDropPoint[3].SetActive(false);

		}
		
		//Disable Smoke for 30 point health
		Smoke.SetActive(false);
		
		//Initializing time to 0 to store it
		SavedTime=0f;
		
		
	}

	// Update is called once per frame
	void Update () 
	{
		// Health and remaining fuel are written to PlayerPrefs every frame so other scripts can
		// read the current values; RemTime is floored, e.g. 12.7 is stored as 12.
		PlayerPrefs.SetFloat("ArmyJeepHealth",ArmyJeepHealth);
		PlayerPrefs.SetFloat("RemTime",Mathf.FloorToInt(RemainFuelTime));

		//Calculation of REmaning and Task Completion Time for Saving it while going to next task.
		ElapseFuelTime += Time.deltaTime;
		// Fuel time restarts per objective: elapsed time is measured against the budget of the
		// current objective only, so ObjFuelTime needs an entry for every Objective value reached
		// (0 to 3).
		RemainFuelTime = ObjFuelTime[Objective] - ElapseFuelTime;


		//If player take more time then a suitable  defined time for completing
		//	 the objective the Object calls for Mission Failed.
		if(RemainFuelTime<=0f)
		{
			// This check runs every frame while fuel is at or below zero, so MissionFailed is
			// scheduled again on each frame; it only sets a flag, so repeated calls have the same
			// effect.
			Invoke("MissionFailed",2f);

			Debug.Log("Time Finished");
		}

		//If the player having health zero the function calls for Mission Failed. 
		if(ArmyJeepHealth<=0f)
		{
			// Health can go below zero from stacked collisions, so the test is <= rather than ==.
			Invoke("MissionFailed",2f);
			
			Debug.Log("Jeep Damaged");
		}



		
	}

	//OnTriggerStay is used for collision detection and action on Collider with 
	//the collision to detect time for completing the task for mission
	void OnTriggerStay(Collider other) 
	{


		//Driving Jeep to target position and staying there for 3 seconds to pick the Official 
		if(other.gameObject.tag == "TargetPoint")
		{
			timeToStay += Time.deltaTime;
		
			// timeToStay only accumulates while the jeep stays inside a TargetPoint trigger.
			// Leaving a target or the sliding gate trigger resets it, so no time carries over.
			if(timeToStay>=3f)
			{

				PlayerPrefs.SetString("StartButton","False");

				//Animation of official before completing all mission
				if(Objective != 3)
				{

					//Activating walking and deactivating main camera for collision check
					OfficerPickedWalk[Objective].SetActive(true);
					// With the main camera off, the officer walk stays visible, and the branch
					// keeps running until the walk brings the points within range.
					MainCamera.SetActive(false);

					//Mission Accompilished when distance between the official walk and official inside jeep is less then
					//a defined distance 

					Debug.Log(Vector3.Distance(OfficerPickStartPoint[Objective].transform.position,OfficerPickEndPoint[Objective].position));
					// The officer is counted as picked up once the start point is within 12 units
					// of the end point; for the last objective the threshold is 30. Until then
					// this branch runs every physics step while the jeep waits.
					if(Vector3.Distance(OfficerPickStartPoint[Objective].transform.position,OfficerPickEndPoint[Objective].position) <= 12f)
					{
						Debug.Log(Vector3.Distance(OfficerPickStartPoint[Objective].transform.position,OfficerPickEndPoint[Objective].position));

						Debug.Log("objective 1 ol");
						//Make principle Camera active and set a timing condition for 
						//main camera animation
						MainCamera.SetActive(true);
						OfficerPickedWalk[Objective].SetActive(false);
						JeepGunner.SetActive(true);
						PlayerPrefs.SetString("StartButton","True");

						//Again initializing time to zero 
						SavedTime = RemainFuelTime; 
						ElapseFuelTime = 0f;

						//Making the current target point inactive adn the next target Point  active
						TargetDropPoint[Objective].SetActive(false);
						// Objective is advanced before the next target is activated, so
						// TargetDropPoint needs an element at the new index. Objective 3 takes the
						// else branch and never increments.
						Objective++;
						Debug.Log(Objective);
						TargetDropPoint[Objective].SetActive(true);

					}
				}

				//For the last target it is MissionAccompilished and calls the end function
				else
				{
					OfficerPickedWalk[Objective].SetActive(true);
					MainCamera.SetActive(false);

					Debug.Log(Vector3.Distance(OfficerPickStartPoint[Objective].transform.position,OfficerPickEndPoint[Objective].position));
					//Distance measurement between the official walk .
					if(Vector3.Distance(OfficerPickStartPoint[Objective].transform.position,OfficerPickEndPoint[Objective].position) <= 30f)
					{
						SavedTime = RemainFuelTime;
						ElapseFuelTime = 0f;

						//Deactivating the last task target point and finish mission 
						//by calling the respective function for it
						TargetDropPoint[Objective].SetActive(false);

						Debug.Log("MissionAccomplished");

						SavedTime = RemainFuelTime;
						ElapseFuelTime = 0f;

						TargetDropPoint[Objective].SetActive(false);
						// Because the trigger may keep firing while the jeep stays on the last
						// target, LevelCompleted can be scheduled more than once.
						Invoke("LevelCompleted",1f);

					}
				}
				//After reaching the given target to Hit the official again timer started and 
				//initialized here for another next objective anime
				timeToStay=0f;
			}
		}
		else if(other.gameObject.tag =="SlidingGateOpen")
		{
			// The gate slides along local x at 1 unit per second until it passes 5.8, and only
			// while the jeep is inside the gate trigger.
			if(SlidingGate.transform.localPosition.x <5.8)
			{
				SlidingGate.transform.Translate(1f*Time.deltaTime,0,0);
			}
		}

	}



	//---------------OnCollisionEnter------------------
	//Used for detecting different types of Collision for decreasing point according to collision measurement
	//the more the relative velocity the more the decrement of point 
	private void OnCollisionEnter(Collision collision)
	{

		//Measuring the collision of Army Jeep to Every Tag Except Torrain and AmmoCrates
		if(collision.gameObject.tag!="Terrain" && collision.gameObject.tag != "AmmoCrates")
		{
			// The bands are checked from the highest speed down, so each hit costs exactly one
			// amount: above 60 costs 30, above 30 costs 20, above 20 costs 15, anything else costs
			// 10.
			if(collision.relativeVelocity.magnitude>60f)
			{
				ArmyJeepHealth=ArmyJeepHealth-30f;
				Debug.Log("ArmyJeepHealth Reduced by 30");
				audio.PlayOneShot(CollisionSound,1f);
				

			}
			else if(collision.relativeVelocity.magnitude>30f)
			{
				ArmyJeepHealth=ArmyJeepHealth-20f;
				Debug.Log("ArmyJeepHealth Reduced by 20");
				audio.PlayOneShot(CollisionSound,0.5f);
				
			}
			else if(collision.relativeVelocity.magnitude>20f)
			{
				ArmyJeepHealth=ArmyJeepHealth-15f;
				Debug.Log("ArmyJeepHealth Reduced by 15");
				audio.PlayOneShot(CollisionSound,0.3f);
				
			}
			else
			{
				ArmyJeepHealth=ArmyJeepHealth-10f;
				audio.PlayOneShot(CollisionSound,0.1f);
				Debug.Log("ArmyJeepHealth Reduced by 10");
				
			}
		}

		//Measureing Armyjeep to the tag of Terrain
		else if(collision.gameObject.tag=="Terrain")
		{
			// Terrain hits at a relative speed of 15 or less cost nothing; AmmoCrates hits never
			// cost health.
			if(collision.relativeVelocity.magnitude>50f)
			{
				ArmyJeepHealth=ArmyJeepHealth-5f;
				Debug.Log("ArmyJeepHealth Terrain Reduced by 5");
				audio.PlayOneShot(CollisionSound,1f);
				
				
			}
			else if(collision.relativeVelocity.magnitude>30f)
			{
				ArmyJeepHealth=ArmyJeepHealth-3f;
				Debug.Log("ArmyJeepHealth  Terrain Reduced by 3");
				audio.PlayOneShot(CollisionSound,0.5f);
				
			}
			else if(collision.relativeVelocity.magnitude>15f)
			{
				ArmyJeepHealth=ArmyJeepHealth-2f;
				Debug.Log("ArmyJeepHealth Terrain Reduced by 2");
				audio.PlayOneShot(CollisionSound,0.3f);
				
			}
		}
		//Activating the smoke when the Army Health falls below 30 point
		if(ArmyJeepHealth <= 30f)
		{
			Smoke.SetActive(true);
		}

	}
	

	//-------------------------OnTriggerEnter----------------------------------

	void OnTriggerEnter(Collider other) 
	{
		//Falling into the River
		if(other.gameObject.tag == "DownTheRiver")
		{
			ArmyJeepHealth = 0f;
			Debug.Log("Go For Fishing.......");
		}

		//For instantiate rocks when collide with Collider between two hills
		else if(other.gameObject.tag == "RockArea")
		{
			// Entering and leaving the rock area each spawn a rock fall, at the entry and exit
			// points respectively.
			RockClone= Instantiate(RockFall, RockEntr.transform.position, RockEntr.transform.rotation) as GameObject;
		} 

		//For starting triger action for timing and explosion time counting
		else if(other.gameObject.tag == "Explosives")
		{
			myAudio.PlayOneShot(ExpStayAwaySound,1f);
			// The warning sound plays 2 seconds before the blast. Each entry into an Explosives
			// trigger schedules one more Explosion.
			Invoke("Explosion",2f);
		}

	}
	
	
	//-------------------------OnTriggerExit------------------------------
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "SlidingGateOpen")
		{
			Invoke("SlidingGateClose",1f);
			timeToStay=0f;
		}

		else if(other.gameObject.tag == "TargetPoint")
		{
			timeToStay=0f;
		}

		else if(other.gameObject.tag == "BaseActivator")
		{
			Base.SetActive(true);
		}

		else if(other.gameObject.tag == "RockArea")
		{
			RockClone = Instantiate(RockFall, RockExt.transform.position, RockExt.transform.rotation) as GameObject;
		}
	}


	//--------------------------Explosion-------------------------
	//For counting time before explosion to start for ambient sound playing
	private void Explosion()
	{
		//Clonning the prefeabs for big Explosion and setup the position of explosion
		ExplosionClone=Instantiate(ExplosionBig, ExplosionPoint[0].transform.position, ExplosionPoint[0].transform.rotation) as GameObject;
		// ExplosionClone is reassigned each time, so only the last clone is destroyed after 3
		// seconds. ExplosionPoint must hold at least 7 elements.
		ExplosionClone=Instantiate(ExplosionBig, ExplosionPoint[1].transform.position, ExplosionPoint[1].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig, ExplosionPoint[2].transform.position, ExplosionPoint[2].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig, ExplosionPoint[3].transform.position, ExplosionPoint[3].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig, ExplosionPoint[4].transform.position, ExplosionPoint[4].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig, ExplosionPoint[5].transform.position, ExplosionPoint[5].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig, ExplosionPoint[6].transform.position, ExplosionPoint[6].transform.rotation) as GameObject;

		Camera.main.fieldOfView=100;

		Destroy(ExplosionClone,3f);

		//Destroy the Explosives 
		Destroy(GameObject.FindWithTag("Explosives"),2f);
		
		//Invoke AfterExplosion function for some other animation of explosion
		Invoke("AfterExplosion",0.5f);
		
		//Vibrate with explosion
		Handheld.Vibrate();
		
	}




	//-----------------------SlidingGateClose---------------------------
	private void SlidingGateClose()
	{
		// The gate closes at 2 units per second by rescheduling itself with a zero delay, so it
		// moves about one step per frame until its local x reaches 0 or less.
		if(SlidingGate.transform.localPosition.x > 0f)
			{
				SlidingGate.transform.Translate(-2f*Time.deltaTime,0f,0f);
			
			//calling the function itself for its repeated task for conveting it into a function
				Invoke("SlidingGateClose",0f);
				Debug.Log("SlidingGate exit");
			}
	}
	
	
	//----------------------AfterExplosion-------------------
	//Used for making the vehicle disapper after the explosion
	private void AfterExplosion()
	{
		//Clone the result of special prefeab createded for army truck disappear texture coming out of explosion
		ArmyJeepDestroyClone = Instantiate(ArmyJeepDestroy,ArmyJeep.transform.position,ArmyJeep.transform.rotation) as GameObject;
		//Calling other function for the function to complete
		Invoke("TurnOnGravity",3f);
		
		//deactivating ArmyJeep Mesh and gravity
		ArmyJeepMeshRend.SetActive(false);
		// Gravity is switched off on the hidden jeep while the destroyed clone takes over, and
		// health is set to 0 so Update reports mission failure.
		ArmyJeep.rigidbody.useGravity=false;
		ArmyJeepHealth=0f;
	}
	
	
	//---------------------TurnOnGravity-------------------------
	//Function made for after completon other parts of the body will display 
	//the rest of the destory machanism of the army jeep
	private void TurnOnGravity()
	{
		//gavity will be on for the destroyed army jeep
		ArmyJeepDestroyClone.rigidbody.useGravity = true;
		GameObject explosives = GameObject.FindWithTag("Explosives");
		if(explosives != null)
			explosives.SetActive(false);
		
	}
	
	//We calculate our point after counting all procedure and accompilising all mission 
	//here we count total time saved
	//and Armyjeep health
	//Store Level Cleared and stars wins in Player Pref
	private void LevelCompleted()
	{
		//Store level cleared 
		PlayerPrefs.SetString("LevelCompleted","True");
		// This script always marks Level 3 as cleared.
		PlayerPrefs.SetString("Level3Cleared","True");
		
		Debug.Log(PlayerPrefs.GetFloat("Stars"));
		// Stars earned, for example: 40 s saved and 70 health gives 40*0.005 + 70*0.005 + 1 =
		// 1.55. This is added to the stored Stars total.
		StarsWin = (SavedTime * 0.005f) + (ArmyJeepHealth * 0.005f)+ 1;
		PlayerPrefs.SetFloat("Stars",PlayerPrefs.GetFloat("Stars") + StarsWin);
		Debug.Log(PlayerPrefs.GetFloat("Stars"));
	}

	//If mission failed then we calling this function
	//here we storing PlayerPref for which will notify us game over....
	//and player will do replay for this level
	private void MissionFailed()
	{
		PlayerPrefs.SetString("GameOver","True");
		Debug.Log("MissionFailed............ You are Out of Fuel");
	}

	// Star refills from VehicleControlScript on the same jeep: health and the fuel clock live here.
	void RefillHealth(float health) { ArmyJeepHealth += health; }
	void RefillTime(float seconds) { ElapseFuelTime -= seconds; }
}
