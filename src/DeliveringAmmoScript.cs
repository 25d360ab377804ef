using UnityEngine;

/// <summary>
/// Drives one delivery run. Objective indexes TargetDropPoint (6 entries), AmmoCrates (5) and
/// ObjFuelTime (at least 6), so those arrays must be at least that long.
/// </summary>
public class DeliveringAmmoScript : MonoBehaviour {

	public GameObject ArmyJeep;
	public GameObject ArmyJeepDriver;           
	public GameObject[] TargetDropPoint;
	public GameObject[] AmmoCrates;
	public GameObject SlidingGate;
	float ArmyJeepHealth = 200f;
	int Objective;
	float timeToStay;

	public float[] ObjFuelTime;
	float ElapseFuelTime;
	public float RemainFuelTime;

	public GameObject Base, ExplosionBig;
	GameObject ExplosionClone, ArmyJeepDestroyClone;
	public GameObject ArmyJeepDestroy, Smoke;
	public CameraShake CameraShakeScript;
	public GameObject RockEntr, RockExt, RockFall;
	GameObject RockClone;
	public GameObject []ExplosionPoint;

	public float SavedTime;
	float StarsWin;
	 
	public AudioSource myAudio;     
	public AudioClip CollisionSound, ExpStayAwaySound;
	 
	public  GameObject ArmyJeepMeshRend;

	void Start () {   //Synchronizing Objectives,AmmoCrate Visiblity
		// PlayerPrefs keeps this flag between runs, and Update fails the mission whenever it is
		// above 0, so it must be cleared here.
		PlayerPrefs.SetInt ("DropedAmmoCrates", 0);
		AmmoCrates [0].SetActive (false);
		AmmoCrates [1].SetActive (false);
		AmmoCrates [2].SetActive (false);
		AmmoCrates [3].SetActive (false);
		AmmoCrates [4].SetActive (false);
		TargetDropPoint[0].SetActive (true);
		TargetDropPoint[1].SetActive (false);
		TargetDropPoint[2].SetActive (false);
		TargetDropPoint[3].SetActive (false);
		TargetDropPoint[4].SetActive (false);
		TargetDropPoint[5].SetActive (false);
		Base.SetActive (false);
		Smoke.SetActive (false);    //Looses Health Visual Cue
		SavedTime = 0;
	}
	
	void Update () { 
		PlayerPrefs.SetFloat ("ArmyJeepHealth", ArmyJeepHealth);

		PlayerPrefs.SetFloat ("RemTime", (Mathf.FloorToInt (RemainFuelTime)));
		ElapseFuelTime = ElapseFuelTime + Time.deltaTime;  //Get Duration Elapsed
		// ElapseFuelTime restarts at each delivery, so each drop point has its own fuel budget.
		// With ObjFuelTime[2] = 60, after 45 s RemainFuelTime is 15.
		RemainFuelTime = ObjFuelTime[Objective] - ElapseFuelTime;   //Calculate Remaining Fuel Time

		// These conditions stay true, so MissionFailed is scheduled again every frame. It only
		// sets the GameOver flag, so repeats change nothing.
		if (RemainFuelTime <= 0) {
			Invoke("MissionFailed", 2);
			Debug.Log ("Time Finished");
		}

		if (ArmyJeepHealth <= 0) {            
			Invoke("MissionFailed", 2);
			Debug.Log ("Jeep Damaged");
		}

		if(PlayerPrefs.GetInt("DropedAmmoCrates") > 0){
			Invoke("MissionFailed", 2);
			Debug.Log("AmmoCrate Droped");
		} 
	}
	
	void OnTriggerStay(Collider other) {
		
		if(other.gameObject.tag == "TargetPoint"){  //Deliver AmmoCrates to their exact locations

			// Accumulates over consecutive frames inside the drop zone. The jeep must stay 3 s
			// before the delivery counts.
			timeToStay += Time.deltaTime;
			if (timeToStay >= 3){
				TargetDropPoint[Objective].SetActive(false);   //deactivates TargetDropPoint
				
				// The first point loads all five crates. Each later point hides the next crate, e.g.
				// moving from point 1 to point 2 hides AmmoCrates[0], and the last point AmmoCrates[4].
				if(Objective == 0){
					Objective ++;
					TargetDropPoint[Objective].SetActive(true); //Activate TargetDropPoint
					AmmoCrates[0].SetActive(true);
					AmmoCrates[1].SetActive(true);
					AmmoCrates[2].SetActive(true);
					AmmoCrates[3].SetActive(true);
					AmmoCrates[4].SetActive(true);
                    // Only the snapshot from the final delivery feeds the star score.
                    SavedTime = RemainFuelTime;
                    ElapseFuelTime = 0;
					PlayerPrefs.SetString("StartButton", "True");
				}
				else if(Objective != 5){
					Objective ++;
					TargetDropPoint[Objective].SetActive(true); //Activate TargetDropPoint
					AmmoCrates[Objective - 2].SetActive(false);
                    SavedTime = RemainFuelTime;
                    ElapseFuelTime = 0;
					PlayerPrefs.SetString("StartButton", "True");
				}
				else{
					AmmoCrates[Objective - 1].SetActive(false);
					SavedTime = RemainFuelTime;                 //Level Completed
					Invoke("LevelCompleted", 2);
					ElapseFuelTime = 0;                 //Level Completed
				}
				timeToStay = 0;         //timeToStay reset to Zero 
			}
		}

		else if(other.gameObject.tag == "SlidingGateOpen"){
			// Opens at 1 unit/s along local x while the jeep stays in the trigger, until x reaches
			// 5.8.
			if (SlidingGate.transform.localPosition.x < 5.8f){
				SlidingGate.transform.Translate(1.0f * Time.deltaTime, 0, 0); //Open SlidingGate if jeep enters
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {           //Apply damage on Jeep if Collision (Different Tags)

		// AmmoCrates contacts never cost health. Terrain hits at 15 or below cost nothing either.
		// From 200 health, seven hits above 70 leave -10 and fail the mission.
		if(collision.gameObject.tag != "Terrain" && collision.gameObject.tag != "AmmoCrates"){	

			if(collision.relativeVelocity.magnitude > 70 )      //High Speed, More Damage
			{ 
				ArmyJeepHealth = ArmyJeepHealth - 30;
				Debug.Log("ArmyJeepHealth Reduced by 30");
				audio.PlayOneShot(CollisionSound, 1F);
			}
			else if(collision.relativeVelocity.magnitude > 40 )    //Medium Speed, Low Damage
			{ 
				ArmyJeepHealth = ArmyJeepHealth - 20;
				Debug.Log("ArmyJeepHealth Reduced by 20");
				audio.PlayOneShot(CollisionSound, 0.5F);
			}
			else if(collision.relativeVelocity.magnitude > 20  )    //Medium Speed, Low Damage
			{ 
				ArmyJeepHealth = ArmyJeepHealth - 15;
				Debug.Log("ArmyJeepHealth Reduced by 15");
				audio.PlayOneShot(CollisionSound, 0.3F);
			}
			else{                                                   //Low Speed, Very Low Damage
				ArmyJeepHealth = ArmyJeepHealth - 10;
				audio.PlayOneShot(CollisionSound, 0.1F);
				Debug.Log("ArmyJeepHealth Reduced by 10");
			}
		
		}
		else if(collision.gameObject.tag == "Terrain"){         //Collision with Terrain, Less Damage

			if(collision.relativeVelocity.magnitude > 70)      //Higher Speed, More Damage
			{  
				ArmyJeepHealth = ArmyJeepHealth - 10;
				Debug.Log("ArmyJeepHealth Terrain Reduced by 10");
				audio.PlayOneShot(CollisionSound, 1F);
			}
			else if(collision.relativeVelocity.magnitude > 40 )    //Medium Speed, Low Damage
			{ 
				ArmyJeepHealth = ArmyJeepHealth - 5;
				Debug.Log("ArmyJeepHealth  Terrain Reduced by 5");
				audio.PlayOneShot(CollisionSound, 0.5F);
			}
			else if(collision.relativeVelocity.magnitude > 15 )    //Medium Speed, Low Damage
			
			{ 
				ArmyJeepHealth = ArmyJeepHealth - 2;
				Debug.Log("ArmyJeepHealth Terrain Reduced by 2");
				audio.PlayOneShot(CollisionSound, 0.3F);
			}
		}
        // Smoke is never turned off again once shown.
        if (ArmyJeepHealth <= 70){
            Smoke.SetActive(true);                 //Loose Health Visual Cue
        }
	}
	
	void OnTriggerEnter(Collider other){ 
		
		if(other.gameObject.tag == "DownTheRiver"){  // When Jeep goes to River, Lost Life
			ArmyJeepHealth = 0;
			Debug.Log ("Go For Fishing.......");
		}
		else if(other.gameObject.tag == "Explosives"){ // Close to Explosion, Lost Life
            myAudio.PlayOneShot(ExpStayAwaySound, 1F);
			// Timeline after the warning: explosion at 2 s, jeep wreck at 2.5 s, wreck gravity at
			// 5.5 s.
			Invoke("Explosion", 2);
		}
	}

	void OnTriggerExit(Collider other) {              //Stops Timer and Reset, if Jeep Exist from designated zone

		if(other.gameObject.tag == "SlidingGateOpen"){
			Invoke ("SlidingGateClose", 1); 
			timeToStay = 0;                      // Stops Timer, if Jeep exists from designated zone.
		}
		else if(other.gameObject.tag == "TargetPoint"){
			timeToStay = 0;                      // Resets the timer when the jeep leaves a drop zone.
		}
        else if (other.gameObject.tag == "BaseActivator") {
            Base.SetActive(true);
        }
	}
	
	void Explosion(){             //Explosion Procedure
        // ExplosionPoint needs 7 entries. Only the clone at ExplosionPoint[6] stays in
        // ExplosionClone and is destroyed after 3 s.
        ExplosionClone = Instantiate(ExplosionBig, ExplosionPoint[0].transform.position, ExplosionPoint[0].transform.rotation) as GameObject;
        ExplosionClone = Instantiate(ExplosionBig, ExplosionPoint[1].transform.position, ExplosionPoint[1].transform.rotation) as GameObject;
        ExplosionClone = Instantiate(ExplosionBig, ExplosionPoint[2].transform.position, ExplosionPoint[2].transform.rotation) as GameObject;
        ExplosionClone = Instantiate(ExplosionBig, ExplosionPoint[3].transform.position, ExplosionPoint[3].transform.rotation) as GameObject;
        ExplosionClone = Instantiate(ExplosionBig, ExplosionPoint[4].transform.position, ExplosionPoint[4].transform.rotation) as GameObject;
        ExplosionClone = Instantiate(ExplosionBig, ExplosionPoint[5].transform.position, ExplosionPoint[5].transform.rotation) as GameObject;
        ExplosionClone = Instantiate(ExplosionBig, ExplosionPoint[6].transform.position, ExplosionPoint[6].transform.rotation) as GameObject;

		Camera.main.fieldOfView = 80;                         // Zoom Effect      
		Destroy(ExplosionClone, 3);
		Destroy (GameObject.FindWithTag("Explosives"), 2);
        Invoke("AfterExplosion", 0.5F);
        Handheld.Vibrate();
	}
	
	void SlidingGateClose(){ //Sliding Gate Close Method
		if (SlidingGate.transform.localPosition.x > 0){
			SlidingGate.transform.Translate(-2.0f * Time.deltaTime, 0, 0);
			// A zero delay reruns this on a later frame, closing at 2 units/s until x is 0 or
			// below.
			Invoke("SlidingGateClose", 0);
			Debug.Log ("SlidingGate exit");
		}
	}
	
	void AfterExplosion(){ //ArmyJeep Destroy Method
		ArmyJeepDestroyClone = Instantiate(ArmyJeepDestroy, ArmyJeep.transform.position, ArmyJeep.transform.rotation) as GameObject;
        Invoke("TurnOnGravity", 3F);
        ArmyJeepDriver.SetActive(false);      //This is deactivated first, collision between Driver and Terrain causes error 
        ArmyJeepMeshRend.SetActive(false);
        ArmyJeep.rigidbody.useGravity = false;  //useGravity is deactivated first, otherwise car goes undergroud
		ArmyJeepHealth = 0;
	}
    void TurnOnGravity()                //Activates Gravity for Clone of ArmyJeep
    {
        ArmyJeepDestroyClone.rigidbody.useGravity = true;
        GameObject explosives = GameObject.FindWithTag("Explosives");
        if(explosives != null)
            explosives.SetActive(false);
    }

	void LevelCompleted(){ 
        // Example: SavedTime 100 and health 200 give 0.5 + 1 + 1 = 2.5, added to the stored Stars
        // total.
        StarsWin = (SavedTime * 0.005f) + (ArmyJeepHealth * 0.005f) + 1;            
        PlayerPrefs.SetFloat("Stars", PlayerPrefs.GetFloat("Stars") + StarsWin); 
        Debug.Log(PlayerPrefs.GetFloat("Stars"));
        PlayerPrefs.SetString("LevelCompleted", "True");

        if (Application.loadedLevel == 4)
         { PlayerPrefs.SetString("Level4Cleared", "True"); }
        else if(Application.loadedLevel == 7)
        { PlayerPrefs.SetString("Level7Cleared", "True"); }
    }

	void MissionFailed(){                    //Mission status if Failed
        PlayerPrefs.SetString("GameOver", "True");
		Debug.Log ("MissionFailed............ You are Out of Fuel");
	}

	// Star refills from VehicleControlScript on the same jeep: health and the fuel clock live here.
	void RefillHealth(float health) { ArmyJeepHealth += health; }
	void RefillTime(float seconds) { ElapseFuelTime -= seconds; }
}
