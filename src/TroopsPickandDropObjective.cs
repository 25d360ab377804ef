/*
 * Runs a jeep mission that picks up troops and then drops them at a series of target points. Each
 * frame it tracks the jeep's health and a fuel clock for the current objective. The physics
 * callbacks handle target dwell time, collision damage, the river, falling rocks, explosives and a
 * sliding gate. Results go into PlayerPrefs keys such as ArmyJeepHealth, RemTime, StartButton,
 * GameOver and Stars. Objective indexes TargetDropPoint, TroopSitInVehicle and ObjFuelTime, so
 * each array needs at least six entries.
 */
using UnityEngine;

public class TroopsPickandDropObjective : MonoBehaviour {
	public GameObject ArmyJeep,ArmyJeepDriver;
	public GameObject MainCamera, OfficerPickCamera;
	public Transform OfficerPickEndPoint;
	public GameObject[] TargetDropPoint;
	public GameObject[] TroopSitInVehicle;
	public GameObject TroopSitingInVehicle,SlidingGate;
	/// <summary>
	/// Index of the current target: 0 is the pick-up and 5 is the last drop. It is never raised
	/// past 5.
	/// </summary>
	private int Objective;
	private float ArmyJeepHealth=100f,timeToStay;
	public float[] ObjFuelTime;
	/// <summary>
	/// Seconds spent on the current objective. It resets to 0 when an objective completes and is
	/// lowered by RefillTime.
	/// </summary>
	private float ElapseFuelTime;
	public float RemainFuelTime;

	public GameObject Base;
	public GameObject ExplosionBig;
	private GameObject ExplosionClone;
	private GameObject ArmyJeepDestroyClone;
	public GameObject ArmyJeepDestroy;
	public GameObject Smoke;
	public CameraShake CameraShakeScript;
	public GameObject RockEntr,RockExt,RockFall;
	private GameObject RockClone;
	public GameObject[] ExplosionPoint;
	/// <summary>
	/// Fuel left when the last objective was completed, used by LevelCompleted for the star score.
	/// </summary>
	public float SavedTime;
	private float StarsWin;
	
	public AudioSource myAudio;
	public AudioClip CollisionSound,ExpStayAwaySound; 
	public GameObject ArmyJeepMeshRend;
	
	void Start () {
		TroopSitInVehicle [0].SetActive (false);
		TroopSitInVehicle [1].SetActive (false);
		TroopSitInVehicle [2].SetActive (false);
		TroopSitInVehicle [3].SetActive (false);
		TroopSitInVehicle [4].SetActive (false);
		TroopSitInVehicle [5].SetActive (false);
		TroopSitingInVehicle.SetActive (false);
		
		// The first target is shown here only when StartCamAnim is "False". Otherwise the targets
		// keep their scene state.
		if (PlayerPrefs.GetString ("StartCamAnim") == "False") {
			TargetDropPoint [0].SetActive (true);
			TargetDropPoint [1].SetActive (false);
			TargetDropPoint [2].SetActive (false);
			TargetDropPoint [3].SetActive (false);
			TargetDropPoint [4].SetActive (false);
			TargetDropPoint [5].SetActive (false);
		}
		Smoke.SetActive (false);
		SavedTime = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Written every frame, so the stored values always reflect the latest health and whole
		// seconds of fuel.
		PlayerPrefs.SetFloat ("ArmyJeepHealth", ArmyJeepHealth);
		PlayerPrefs.SetFloat ("RemTime", Mathf.FloorToInt (RemainFuelTime));
		
		ElapseFuelTime += Time.deltaTime;
		// Each objective has its own budget. For example, ObjFuelTime[2] = 120 with 30 s elapsed
		// gives 90.
		RemainFuelTime = ObjFuelTime [Objective] - ElapseFuelTime;
		// This stays true on later frames, so a MissionFailed call is scheduled again on every
		// frame after it.
		if (RemainFuelTime <= 0f) {
			Invoke ("MissionFailed", 2f);
			Debug.Log ("Time Finished");
		}
		
		if (ArmyJeepHealth <= 0f) {
			Invoke ("MissionFailed", 2f);
			Debug.Log ("Jeep Damaged");
		}
	}
	
	/// <summary>
	/// Called on every physics step while the jeep overlaps a trigger, so the time added
	/// accumulates into seconds spent inside.
	/// </summary>
	void OnTriggerStay(Collider other){
		if(other.gameObject.tag=="TargetPoint"){
			timeToStay+=Time.deltaTime;
			// The jeep must spend 3 seconds in a target trigger. The count resets after each
			// 3-second check and when leaving the target or the gate trigger.
			if(timeToStay>=3f){
				PlayerPrefs.SetString("StartButton","False");
				
				Debug.Log(Vector3.Distance(TroopSitingInVehicle.transform.position,OfficerPickEndPoint.position));
				// The pick-up shows TroopSitingInVehicle and turns off MainCamera. It completes
				// only on a 3-second check where that object is within 34 units of
				// OfficerPickEndPoint. Otherwise the check repeats after another 3 seconds.
				if(Objective==0){
					TroopSitingInVehicle.SetActive(true);
					MainCamera.SetActive(false);
					Debug.Log(Vector3.Distance(TroopSitingInVehicle.transform.position,OfficerPickEndPoint.position));
					
					if(Vector3.Distance(TroopSitingInVehicle.transform.position,OfficerPickEndPoint.position)<=34f){
						Debug.Log("objective 1 ol");
						MainCamera.SetActive(true);
						TroopSitingInVehicle.SetActive(false);
						TroopSitInVehicle [0].SetActive (true);
						TroopSitInVehicle [1].SetActive (true);
						TroopSitInVehicle [2].SetActive (true);
						TroopSitInVehicle [3].SetActive (true);
						TroopSitInVehicle [4].SetActive (true);
						TroopSitInVehicle [5].SetActive (true);
						PlayerPrefs.SetString("StartButton","True");
						
						// Remaining fuel is saved before the clock resets, because RemainFuelTime
						// is recomputed from ElapseFuelTime on the next frame.
						SavedTime=RemainFuelTime;
						ElapseFuelTime=0f;
						TargetDropPoint [Objective].SetActive (false);
						Objective++;
						Debug.Log(Objective);
						// Objective is now 1, so the first drop target appears.
						TargetDropPoint [Objective].SetActive (true);
					}
				}
				else if(Objective!=5){
					TargetDropPoint [Objective].SetActive (false);
					TroopSitInVehicle [Objective].SetActive (false);
					
					Objective++;
					TargetDropPoint [Objective].SetActive (true);
					PlayerPrefs.SetString("StartButton","True");
					
					SavedTime=RemainFuelTime;
					ElapseFuelTime=0f;
				}
				else{
					
					// On the final drop, Objective stays at 5 so the array indexes stay in range.
					// Completion is reported after 2 seconds.
					TroopSitInVehicle [Objective].SetActive (false);
					TargetDropPoint [Objective].SetActive (false);
					SavedTime=RemainFuelTime;
					Invoke("LevelCompleted",2f);
					ElapseFuelTime=0f;
				}
				
				// Resetting here means each later check needs another full 3 seconds inside the
				// trigger.
				timeToStay=0f;
			}
		}
		
		else if(other.gameObject.tag=="SlidingGateOpen"){
			// Opens the gate by sliding it along local x at 1 unit per second, stopping once x
			// reaches 5.8.
			if(SlidingGate.transform.localPosition.x<5.8){
				SlidingGate.transform.Translate(1f * Time.deltaTime,0f,0f);
			}	
		}
	}
	void OnCollisionEnter(Collision collision) {
		// Damage is tiered by impact speed. Other objects cost 30, 20, 15 or 10, and terrain costs
		// 5, 3 or 2. Terrain below 15 and AmmoCrates cost nothing. For example, hitting a wall at
		// speed 45 costs 20.
		if(collision.gameObject.tag != "Terrain" && collision.gameObject.tag != "AmmoCrates"){
			if (collision.relativeVelocity.magnitude > 70f) {
				ArmyJeepHealth=ArmyJeepHealth-30f;
				Debug.Log("ArmyJeepHealth Reduced by 30");
				audio.PlayOneShot(CollisionSound,1f);
			}
			else if (collision.relativeVelocity.magnitude > 40f) {
				ArmyJeepHealth=ArmyJeepHealth-20f;
				Debug.Log("ArmyJeepHealth Reduced by 20");
				audio.PlayOneShot(CollisionSound,.5f);
			}
			else if (collision.relativeVelocity.magnitude > 20f) {
				ArmyJeepHealth=ArmyJeepHealth-15f;
				Debug.Log("ArmyJeepHealth Reduced by 15");
				audio.PlayOneShot(CollisionSound,.3f);
			}
			else{
				ArmyJeepHealth=ArmyJeepHealth-10f;
				audio.PlayOneShot(CollisionSound,.1f);
				Debug.Log("ArmyJeepHealth Reduced by 10");
			}	
		}
		else if(collision.gameObject.tag == "Terrain"){
			if (collision.relativeVelocity.magnitude > 70f) {
				ArmyJeepHealth=ArmyJeepHealth-5f;
				Debug.Log("ArmyJeepHealth Terrain Reduced by 5");
				audio.PlayOneShot(CollisionSound,1f);
			}
			else if (collision.relativeVelocity.magnitude > 40f) {
				ArmyJeepHealth=ArmyJeepHealth-3f;
				Debug.Log("ArmyJeepHealth  Terrain Reduced by 3");
				audio.PlayOneShot(CollisionSound,.5f);
			}
			else if (collision.relativeVelocity.magnitude > 15f) {
				ArmyJeepHealth=ArmyJeepHealth-2f;
				Debug.Log("ArmyJeepHealth Terrain Reduced by 2");
				audio.PlayOneShot(CollisionSound,.3f);
			}
		}
		// Checked after every collision, so smoke appears at the first hit that leaves 70 or less.
		// It is not turned off here.
		if(ArmyJeepHealth<=70f){
			Smoke.SetActive(true);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="DownTheRiver"){
			// Zero health makes Update schedule MissionFailed on the next frame.
			ArmyJeepHealth=0f;
			Debug.Log("Go For Fishing.......");
		}
		else if(other.gameObject.tag=="RockArea"){
			// Rocks fall from the entry point when the jeep enters the area, and from the exit
			// point when it leaves.
			RockClone=Instantiate(RockFall,RockEntr.transform.position,RockEntr.transform.rotation) as GameObject;
			
		}
		else if(other.gameObject.tag=="Explosives"){
			myAudio.PlayOneShot(ExpStayAwaySound,1f);
			// The warning sound plays first, and the blast follows 2 seconds later.
			Invoke("Explosion",2f);	
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag=="SlidingGateOpen"){
			Invoke("SlidingGateClose",1f);
			timeToStay=0f;
		}
		else if(other.gameObject.tag=="TargetPoint"){
			timeToStay=0f;
		}
		else if(other.gameObject.tag=="BaseActivator"){
			Base.SetActive(true);
		}
		else if(other.gameObject.tag=="RockArea"){
			RockClone=Instantiate(RockFall,RockExt.transform.position,RockExt.transform.rotation) as GameObject;
		}
	}
	
	/// <summary>
	/// Spawns ExplosionBig at seven points, so ExplosionPoint needs at least seven entries. It then
	/// widens the main camera's view, removes an Explosives object after 2 seconds and wrecks the
	/// jeep after 0.5 seconds.
	/// </summary>
	void Explosion(){
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[0].transform.position,ExplosionPoint[0].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[1].transform.position,ExplosionPoint[1].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[2].transform.position,ExplosionPoint[2].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[3].transform.position,ExplosionPoint[3].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[4].transform.position,ExplosionPoint[4].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[5].transform.position,ExplosionPoint[5].transform.rotation) as GameObject;
		ExplosionClone=Instantiate(ExplosionBig,ExplosionPoint[6].transform.position,ExplosionPoint[6].transform.rotation) as GameObject;
		
		Camera.main.fieldOfView=100f;
		Destroy(ExplosionClone,3f);
		Destroy(GameObject.FindWithTag("Explosives"),2f);
		Invoke("AfterExplosion",.5f);
		Handheld.Vibrate();
	}
	
	/// <summary>
	/// Invoke with zero delay reschedules this method, so the gate keeps moving back at 2 units per
	/// second per call until local x is no longer above 0.
	/// </summary>
	void SlidingGateClose(){
		if(SlidingGate.transform.localPosition.x>0f){
			SlidingGate.transform.Translate(-2f * Time.deltaTime,0f,0f);
			Invoke("SlidingGateClose",0f);
			Debug.Log("SlidingGate exit");
		}
	}
	
	/// <summary>
	/// Swaps in the wrecked prefab and hides the driver and the jeep mesh. The wreck gets gravity 3
	/// seconds later. Zero health then fails the mission through Update.
	/// </summary>
	void AfterExplosion(){
		ArmyJeepDestroyClone= Instantiate(ArmyJeepDestroy,ArmyJeep.transform.position,ArmyJeep.transform.rotation) as GameObject;
		Invoke("TurnOnGravity",3f);
		ArmyJeepDriver.SetActive(false);
		ArmyJeepMeshRend.SetActive (false);
		ArmyJeep.rigidbody.useGravity=false;
		ArmyJeepHealth=0f;
	}
	void TurnOnGravity(){
		ArmyJeepDestroyClone.rigidbody.useGravity=true;
		GameObject explosives = GameObject.FindWithTag("Explosives");
		if(explosives != null)
			explosives.SetActive(false);
	}
	
	void LevelCompleted(){
		PlayerPrefs.SetString("LevelCompleted","True");
		PlayerPrefs.SetString("Level2Cleared","True");
		Debug.Log(PlayerPrefs.GetFloat("Stars"));
		// Each second of saved fuel and each point of health adds 0.005. For example, 60 s and
		// health 80 give 0.3 + 0.4 + 1 = 1.7 stars added.
		StarsWin=(SavedTime*0.005f)+(ArmyJeepHealth*.005f)+1f;
		PlayerPrefs.SetFloat("Stars",PlayerPrefs.GetFloat("Stars") + StarsWin);
		Debug.Log(SavedTime);
		Debug.Log(ArmyJeepHealth);
		Debug.Log(PlayerPrefs.GetFloat("Stars"));
	}
	
	
	/// <summary>
	/// Only sets the GameOver flag. The log mentions fuel even when the failure came from health.
	/// </summary>
	void MissionFailed(){
		PlayerPrefs.SetString("GameOver","True");
		Debug.Log("MissionFailed............ You are Out of Fuel");
	}

	// Star refills from VehicleControlScript on the same jeep: health and the fuel clock live here.
	void RefillHealth(float health) { ArmyJeepHealth += health; }
	/// <summary>
	/// Lowering the elapsed time raises RemainFuelTime by the same amount on the next frame. For
	/// example, refilling 10 seconds adds 10 to the remaining fuel.
	/// </summary>
	void RefillTime(float seconds) { ElapseFuelTime -= seconds; }
}
