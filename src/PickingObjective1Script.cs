/*
 * Runs the jeep's timed pickup-and-delivery objectives and logs each step to the console. Update
 * counts down ObjFuelTime[Objective] and schedules MissionFailed on empty fuel or zero health.
 * OnTriggerStay advances Objective after 3 s inside a target, and collision callbacks lower
 * ArmyJeepHealth by impact speed. Trigger callbacks also slide a gate, drop rocks and start the
 * Explosion, AfterExplosion and TurnOnGravity chain. A finished level adds stars and money to
 * PlayerPrefs, which is also where health, remaining time and the StartButton, GameOver and
 * LevelCompleted flags are written.
 */
using UnityEngine;

public class PickingObjective1Script : MonoBehaviour
{
	
	public GameObject ArmyJeep ;
	public GameObject ArmyJeepDriver ;
	public GameObject MainCamera ;
	public GameObject OfficerPickCamera ;
	public Transform OfficerPickEndPoint ;
	/// <summary>
	/// Indexes 0 to 5 are touched by Start and by the objective logic, so at least six drop points
	/// are required.
	/// </summary>
	public GameObject[] TargetDropPoint ;
	public GameObject OfficerSitInVehicle ;
	public GameObject OfficerToPickWalk ;
	public GameObject SlidingGate;
	/// <summary>
	/// Current target index, 0 to 5; it indexes both TargetDropPoint and ObjFuelTime.
	/// </summary>
	int Objective ;
	float timeToStay ;
	
	/// <summary>
	/// Seconds allowed for each objective; a missing entry for any reachable Objective value throws
	/// in Update.
	/// </summary>
	public float[] ObjFuelTime ;
	/// <summary>
	/// Time spent on the current leg; zeroed per finished target, and RefillTime lowers it to add
	/// fuel.
	/// </summary>
	float ElapseFuelTime ;
	public float RemainFuelTime ;
	
	public GameObject Base ;
	public GameObject ExplosionBig ;
	GameObject ExplosionClone ;
	GameObject ArmyJeepDestroyClone ;
	public GameObject ArmyJeepDestroy ;
	public GameObject Smoke ;
	float ArmyJeepHealth = 100.0f ;

	public CameraShake CameraShakeScript ;
	
	public GameObject RockEntr ;
	public GameObject RockExt ;
	public GameObject RockFall ;
	GameObject RockClone ;
	public GameObject[] ExplosionPoint ;
	public float SavedTime ;
	float StarsWin ;
	
	public AudioSource myAudio ;
	public AudioClip CollisionSound ;
	public AudioClip ExpStayAwaySound ;
	
	public GameObject ArmyJeepMeshRend ;
	/// <summary>
	/// Only drop point 0 starts visible; both officer models and the smoke start hidden.
	/// </summary>
	void Start ( )
	{
		OfficerSitInVehicle.SetActive ( false ) ;
		OfficerToPickWalk.SetActive ( false ) ;
		
		TargetDropPoint [ 0 ].SetActive ( true ) ;
		TargetDropPoint [ 1 ].SetActive ( false ) ;
		TargetDropPoint [ 2 ].SetActive ( false ) ;
		TargetDropPoint [ 3 ].SetActive ( false ) ;
		TargetDropPoint [ 4 ].SetActive ( false ) ;
		TargetDropPoint [ 5 ].SetActive ( false ) ;
		Smoke.SetActive ( false ) ;
		SavedTime = 0 ;
	}
	
	
	void Update ( )
	{

		PlayerPrefs.SetFloat ( "ArmyJeepHealth" , ArmyJeepHealth ) ;
		ElapseFuelTime += Time.deltaTime ;
		RemainFuelTime = ObjFuelTime [ Objective ] - ElapseFuelTime ;
		// RemTime is stored rounded down to whole seconds, e.g. 89.7 is stored as 89, and -0.3 as
		// -1.
		PlayerPrefs.SetFloat ( "RemTime" , Mathf.FloorToInt ( RemainFuelTime ) ) ;
		// While the condition holds, a new MissionFailed Invoke is queued every frame; each one
		// only sets GameOver again.
		if( RemainFuelTime <= 0.0f )
		{
			Invoke ( "MissionFailed" , 2f ) ;
			Debug.Log ( "Time Finished" ) ;
		}
		if( ArmyJeepHealth <= 0.0f )
		{
			Invoke ( "MissionFailed" , 2f ) ;
			Debug.Log ( "Jeep Damaged" ) ;
		}
	}
	
	void OnTriggerStay ( Collider other )
	{
		if( other.gameObject.tag == "TargetPoint" )
		{
			timeToStay += Time.deltaTime ;
			
			// The stay timer is cleared after each handling pass, so leaving the trigger or
			// finishing a pass means another full 3 s before the next one.
			if( timeToStay >= 3f )
			{
				PlayerPrefs.SetString ( "StartButton" , "False" ) ;
				Debug.Log ( Vector3.Distance ( OfficerToPickWalk.transform.position , OfficerPickEndPoint.position ) ) ;
				
				if( Objective == 0 )
				{
					// The main camera is switched off while the officer walks; the pickup finishes
					// once the officer is within 40 units of OfficerPickEndPoint, checked once per
					// 3-second pass.
					OfficerToPickWalk.SetActive ( true ) ;
					MainCamera.SetActive ( false ) ;
					
					Debug.Log ( Vector3.Distance ( OfficerToPickWalk.transform.position , OfficerPickEndPoint.position ) ) ;
					
					if( Vector3.Distance ( OfficerToPickWalk.transform.position , OfficerPickEndPoint.position ) <= 40f )
					{
						Debug.Log ( "objective 1 ol" ) ;
						MainCamera.SetActive ( true ) ;
						OfficerToPickWalk.SetActive ( false ) ;
						OfficerSitInVehicle.SetActive ( true ) ;
						PlayerPrefs.SetString ( "StartButton" , "True" ) ;
						
						// The fuel left at pickup is kept in SavedTime and the next leg starts
						// from a full ObjFuelTime entry.
						SavedTime = RemainFuelTime ;
						ElapseFuelTime = 0f ;
						TargetDropPoint [ Objective ].SetActive ( false ) ;
						Objective ++ ;
						Debug.Log ( Objective ) ;
						TargetDropPoint [ Objective ].SetActive ( true ) ;
					}
				}
				
				else if( Objective == 5 )
				{
					// The final target does not raise Objective, so the fuel clock restarts from
					// ObjFuelTime[5] while LevelCompleted waits 2 s.
					TargetDropPoint [ Objective ].SetActive ( false ) ;
					SavedTime = RemainFuelTime ;
					ElapseFuelTime = 0f ;
					Invoke ( "LevelCompleted" , 2f ) ;
				}
				
				else
				{
					// Intermediate targets hide the current point, show the next one and re-enable
					// StartButton.
					TargetDropPoint [ Objective ].SetActive ( false ) ;
					Objective ++ ;
					TargetDropPoint [ Objective ].SetActive ( true ) ;
					SavedTime = RemainFuelTime ;
					ElapseFuelTime = 0f ;
					PlayerPrefs.SetString ( "StartButton" , "True" ) ;
				}
				
					timeToStay = 0.0f ;
				}
		}
		
		else if( other.gameObject.tag == "SlidingGateOpen" )
		{
			// The gate opens along local x at 1 unit per second and stops once x reaches 5.8.
			if(SlidingGate.transform.localPosition.x < 5.8)
			{
				SlidingGate.transform.Translate( 1f * Time.deltaTime , 0 , 0 ) ;
			}
		}
	}
	
	void OnCollisionEnter ( Collision collision )
	{
		// Non-terrain hits cost 30, 20, 15 or 10 health by impact speed (above 70, above 40, above
		// 20, or lower), with quieter sounds for slower hits; for example, a hit at 25 costs 15 at
		// volume 0.3.
		if( collision.gameObject.tag != "Terrain" && collision.gameObject.tag != "AmmoCrates")
		{
			if( collision.relativeVelocity.magnitude > 70f )
			{
				ArmyJeepHealth = ArmyJeepHealth - 30.0f ;
				Debug.Log ( "ArmyJeepHealth Reduced by 30" ) ;
				audio.PlayOneShot ( CollisionSound , 1f ) ;
			}
			else if( collision.relativeVelocity.magnitude > 40f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 20f ;
				Debug.Log ( "ArmyJeepHealth Reduced by 20" ) ;
				audio.PlayOneShot ( CollisionSound , 0.5f ) ;
			}
			else if( collision.relativeVelocity.magnitude > 20f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 15f ;
				Debug.Log ( "ArmyJeepHealth Reduced by 15" ) ;
				audio.PlayOneShot ( CollisionSound , 0.3f ) ;
			}
			else
			{
				ArmyJeepHealth = ArmyJeepHealth - 10f ;
				audio.PlayOneShot ( CollisionSound , 0.1f ) ;
				Debug.Log ( "ArmyJeepHealth Reduced by 10" ) ;
			}
		}
		
		else if( collision.gameObject.tag == "Terrain")
		{
			// Terrain hits cost 5, 3 or 2 health with a matching sound above speeds of 70, 40 or
			// 15, and nothing at 15 or below.
			if( collision.relativeVelocity.magnitude > 70f )
			{
				ArmyJeepHealth = ArmyJeepHealth - 5.0f ;
					Debug.Log ( "ArmyJeepHealth Terrain Reduced by 5" ) ;
				audio.PlayOneShot ( CollisionSound , 1f ) ;
			}
			else if( collision.relativeVelocity.magnitude > 40f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 3f ;
				Debug.Log ( "ArmyJeepHealth  Terrain Reduced by 3" ) ;
				audio.PlayOneShot ( CollisionSound , 0.5f ) ;
			}
			else if( collision.relativeVelocity.magnitude > 15f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 2f ;
				Debug.Log ( "ArmyJeepHealth Terrain Reduced by 2" ) ;
				audio.PlayOneShot ( CollisionSound , 0.3f ) ;
			}
		}
		
		// Smoke stays on from the first time health drops to 30 or less.
		if( ArmyJeepHealth <= 30.0f )
		{
			Smoke.SetActive ( true ) ;
		}
	}
	
	void OnTriggerEnter ( Collider other )
	{
		if( other.gameObject.tag == "DownTheRiver" )
		{
			// Zero health makes Update start MissionFailed on the next frame.
			ArmyJeepHealth = 0.0f ;
			Debug.Log ( "Go For Fishing......." ) ;
		}
		
		else if ( other.gameObject.tag == "RockArea")
		{
			// A RockFall spawns at RockEntr on entering the area and at RockExt on leaving it.
			RockClone = Instantiate ( RockFall , RockEntr.transform.position , RockEntr.transform.rotation ) as GameObject ;
		}
		
		else if( other.gameObject.tag == "Explosives" )
		{
			myAudio.PlayOneShot ( ExpStayAwaySound , 1) ;
			// The warning plays now and Explosion runs 2 s later regardless of where the jeep is
			// then.
			Invoke ( "Explosion" , 2f ) ;
		}
	}
	
	void OnTriggerExit ( Collider other )
	{
		if( other.gameObject.tag == "SlidingGateOpen" )
		{
			// The gate begins closing 1 s after the jeep leaves its trigger; the stay timer is
			// also cleared.
			Invoke ( "SlidingGateClose" , 1f ) ;
			timeToStay = 0.0f ;
		}
		
		else if( other.gameObject.tag == "TargetPoint" )
		{
			timeToStay = 0.0f ;
		}
		
		else if( other.gameObject.tag == "BaseActivator" )
		{
			Base.SetActive ( true ) ;
		}
		
		else if ( other.gameObject.tag == "RockArea")
		{
			RockClone = Instantiate ( RockFall , RockExt.transform.position , RockExt.transform.rotation ) as GameObject ;
		}
	}
	
	void Explosion ( )
	{
		// Seven blasts spawn at ExplosionPoint 0 to 6, so that array needs at least seven entries.
		ExplosionClone = Instantiate ( ExplosionBig , ExplosionPoint [ 0 ].transform.position , ExplosionPoint [ 0 ].transform.rotation ) as GameObject ;
		ExplosionClone = Instantiate ( ExplosionBig , ExplosionPoint [ 1 ].transform.position , ExplosionPoint [ 1 ].transform.rotation ) as GameObject ;
		ExplosionClone = Instantiate ( ExplosionBig , ExplosionPoint [ 2 ].transform.position , ExplosionPoint [ 2 ].transform.rotation ) as GameObject ;
		ExplosionClone = Instantiate ( ExplosionBig , ExplosionPoint [ 3 ].transform.position , ExplosionPoint [ 3 ].transform.rotation ) as GameObject ;
		ExplosionClone = Instantiate ( ExplosionBig , ExplosionPoint [ 4 ].transform.position , ExplosionPoint [ 4 ].transform.rotation ) as GameObject ;
		ExplosionClone = Instantiate ( ExplosionBig , ExplosionPoint [ 5 ].transform.position , ExplosionPoint [ 5 ].transform.rotation ) as GameObject ;
		ExplosionClone = Instantiate ( ExplosionBig , ExplosionPoint [ 6 ].transform.position , ExplosionPoint [ 6 ].transform.rotation ) as GameObject ;
		Camera.main.fieldOfView = 100f ;
		Destroy ( ExplosionClone , 3f ) ; 
		Destroy ( GameObject.FindWithTag ( "Explosives" ) , 2f ) ;
		// The explosives object is destroyed after 2 s, and AfterExplosion replaces the jeep after
		// 0.5 s.
		Invoke ( "AfterExplosion" , 0.5f ) ;
		Handheld.Vibrate ( ) ;
	}
	
	void SlidingGateClose ( )
	{
		// Reschedules itself with zero delay each time, moving the gate back at 2 units per second
		// until local x is 0 or below.
		if(SlidingGate.transform.localPosition.x > 0)
		{
			SlidingGate.transform.Translate( -2f * Time.deltaTime , 0 , 0 ) ;
			Invoke ( "SlidingGateClose" , 0 ) ;
		}
	}
	
	void AfterExplosion ( )
	{
		// The wreck spawns at the jeep's position and rotation; the driver and mesh are hidden and
		// health is set to 0, so the mission fails.
		ArmyJeepDestroyClone = Instantiate ( ArmyJeepDestroy , ArmyJeep.transform.position , ArmyJeep.transform.rotation ) as GameObject ;
		Invoke ( "TurnOnGravity" , 3f ) ;
		ArmyJeepDriver.SetActive ( false ) ;
		ArmyJeepMeshRend.SetActive ( false ) ;
		ArmyJeep.rigidbody.useGravity = false ;
		ArmyJeepHealth = 0.0f ;
	}
	
	void TurnOnGravity ( )
	{
		// The wreck starts falling 3 s after it appears; by then the explosives are usually gone
		// and the lookup returns null.
		ArmyJeepDestroyClone.rigidbody.useGravity = true ;
		GameObject explosives = GameObject.FindWithTag ( "Explosives" ) ;
		if( explosives != null )
			explosives.SetActive ( false ) ;
	}

	/// <summary>
	/// Worked example: 100 fuel left and 50 health gives StarsWin = 0.5 + 0.25 + 1 = 1.75, added to
	/// the saved star total.
	/// </summary>
	void LevelCompleted ( )
	{
		Debug.Log ( PlayerPrefs.GetFloat ( "Stars" ) ) ;
		Debug.Log ( PlayerPrefs.GetFloat ( "Money" ) ) ;
		StarsWin = SavedTime * 0.005f + ArmyJeepHealth * 0.005f + 1f ;
		
		PlayerPrefs.SetFloat ( "Stars" , PlayerPrefs.GetFloat ( "Stars" ) + StarsWin ) ;
		// Money gains 1000 plus 100 per unit of StarsWin modulo 5. For example, 1.7 stars add
		// 1170, while 6.2 stars wrap to 1.2 and add 1120.
		PlayerPrefs.SetFloat ( "Money" , PlayerPrefs.GetFloat ( "Money" ) + 1000f + StarsWin % 5f * 100f ) ;
		Debug.Log ( SavedTime ) ;
		Debug.Log ( ArmyJeepHealth ) ;
		Debug.Log ( PlayerPrefs.GetFloat ( "Stars" ) ) ;
		Debug.Log ( PlayerPrefs.GetFloat ( "Money" ) ) ;
		PlayerPrefs.SetString ( "LevelCompleted" , "True" ) ;
			
	}
	
	void MissionFailed ( )
	{
		// Sets only the GameOver flag; the same message is logged whether fuel or health ran out.
		PlayerPrefs.SetString ( "GameOver" , "True" ) ;
		Debug.Log ( "MissionFailed............ You are Out of Fuel" ) ;
	}

	// Star refills from VehicleControlScript on the same jeep: health and the fuel clock live here.
	void RefillHealth ( float health ) { ArmyJeepHealth += health ; }
	void RefillTime ( float seconds ) { ElapseFuelTime -= seconds ; }
}
