/*
 * Runs a timed pickup-and-delivery run for a jeep. Update counts down the fuel time allowed for
 * the current objective and schedules MissionFailed when that time or the jeep's health runs out.
 * Trigger and collision callbacks advance objectives, damage the jeep, slide a gate open and shut,
 * and spawn rock falls. Objective indexes both TargetDropPoint and ObjFuelTime, and each finished
 * target clears ElapseFuelTime so every leg gets its own budget. Touching an Explosives trigger
 * starts a timed chain: Explosion, then AfterExplosion, then TurnOnGravity. Results are published
 * only through PlayerPrefs keys.
 */
using UnityEngine ;

public class PickingFieldSurveyer : MonoBehaviour
{
	
	
	public GameObject ArmyJeep ;
	public GameObject ArmyJeepDriver ;
	public GameObject MainCamera ;
	public GUISkin skin ;
	public Transform OfficerPickEndPoint ;
	/// <summary>
	/// Start and the objective logic use indexes 0 to 5, so the array needs at least six entries;
	/// at most one of them is active at a time.
	/// </summary>
	public GameObject[] TargetDropPoint ;
	public GameObject OfficerSitInVehicle ;
	public GameObject OfficerToPickWalk ;
	public GameObject SlidingGate;
	/// <summary>
	/// Index of the current target; starts at 0 and rises by one per finished target until it stops
	/// at 5.
	/// </summary>
	int Objective ;
	float timeToStay ;
	
	/// <summary>
	/// Seconds allowed per objective, read with Objective as the index, so it needs an entry for
	/// each of the six objectives.
	/// </summary>
	public float[] ObjFuelTime ;
	/// <summary>
	/// Seconds spent on the current objective; cleared whenever a target is finished and lowered by
	/// RefillTime.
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
	public AudioClip Concrete ;
	public AudioClip ExpStayAwaySound ;
	
	public GameObject ArmyJeepMeshRend ;
	
	/// <summary>
	/// Resets the scene to objective 0: only the first drop point is shown, both officer models are
	/// hidden and the smoke is off.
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
		PlayerPrefs.SetFloat ( "RemTime" , Mathf.FloorToInt ( RemainFuelTime ) ) ;
		ElapseFuelTime += Time.deltaTime ;
		// Example: with ObjFuelTime[1] = 120 and 30 s elapsed since the last target,
		// RemainFuelTime is 90.
		RemainFuelTime = ObjFuelTime [ Objective ] - ElapseFuelTime ;
		PlayerPrefs.SetFloat ( "RemTime" , RemainFuelTime ) ;
		// The Invoke is scheduled again on every frame the condition holds, so several
		// MissionFailed calls can be queued; each one sets the same GameOver flag.
		if( RemainFuelTime <= 0.0f )
		{
			Invoke ( "MissionFailed" , 2f ) ;
		}
		if( ArmyJeepHealth <= 0.0f )
		{
			Invoke ( "MissionFailed" , 2f ) ;
		}
	}
	
	/// <summary>
	/// Reaching a target means staying inside its trigger for 3 seconds; timeToStay is reset once
	/// the target is handled and when the jeep leaves the target or the gate trigger.
	/// </summary>
	void OnTriggerStay ( Collider other )
	{
		if( other.gameObject.tag == "TargetPoint" )
		{
			timeToStay += Time.deltaTime ;
			
			// timeToStay is cleared at the end of this block, so at objective 0 the officer's
			// distance is only rechecked after another 3 s inside the trigger.
			if( timeToStay >= 3f )
			{
				PlayerPrefs.SetString ( "StartButton" , "False" ) ;
				
				if( Objective == 0 )
				{
					// The walking officer is shown and the main camera turned off; the pickup
					// completes only once the officer is within 20 units of OfficerPickEndPoint.
					OfficerToPickWalk.SetActive ( true ) ;
					MainCamera.SetActive ( false ) ;
						
					if( Vector3.Distance ( OfficerToPickWalk.transform.position , OfficerPickEndPoint.position ) <= 20f )
					{
						MainCamera.SetActive ( true ) ;
						OfficerToPickWalk.SetActive ( false ) ;
						OfficerSitInVehicle.SetActive ( true ) ;
						
						PlayerPrefs.SetString ( "StartButton" , "True" ) ;
						
						// SavedTime keeps the fuel time left when this target was reached;
						// LevelCompleted turns it into stars.
						SavedTime = RemainFuelTime ;
						ElapseFuelTime = 0f ;
						TargetDropPoint [ Objective ].SetActive ( false ) ;
						Objective ++ ;
						TargetDropPoint [ Objective ].SetActive ( true ) ;
					}
				}
				
				else if( Objective == 5 )
				{
					// At the last target the index is not advanced, the fuel clock restarts and
					// LevelCompleted runs after 2 s.
					TargetDropPoint [ Objective ].SetActive ( false ) ;
					SavedTime = RemainFuelTime ;
					Invoke ( "LevelCompleted" , 2f ) ;
					ElapseFuelTime = 0f ;
				}
				
				else
				{
					TargetDropPoint [ Objective ].SetActive ( false ) ;
					Objective ++ ;
					TargetDropPoint [ Objective ].SetActive ( true ) ;
					PlayerPrefs.SetString ( "StartButton" , "True" ) ;
					SavedTime = RemainFuelTime ;
					ElapseFuelTime = 0f ;
				}
					
					timeToStay = 0.0f ;
				}
		}
		
		else if( other.gameObject.tag == "SlidingGateOpen" )
		{
			// While the jeep stays in the trigger, the gate slides along local x at 1 unit per
			// second and stops once x reaches 5.8.
			if(SlidingGate.transform.localPosition.x < 5.8)
			{
				SlidingGate.transform.Translate( 1f * Time.deltaTime , 0 , 0 ) ;
			}
		}
	}
	
	void OnCollisionEnter ( Collision collision )
	{
		// Damage depends on impact speed: a non-terrain hit costs 30, 20, 15 or 10 health for
		// speeds above 70, above 40, above 20, or lower. For example, a hit at 50 costs 20, while
		// AmmoCrates hits cost nothing.
		if( collision.gameObject.tag != "Terrain" && collision.gameObject.tag != "AmmoCrates")
		{
			if( collision.relativeVelocity.magnitude > 70f )
			{
				ArmyJeepHealth = ArmyJeepHealth - 30.0f ;
				audio.PlayOneShot ( CollisionSound , 1f ) ;
			}
			else if( collision.relativeVelocity.magnitude > 40f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 20f ;
				audio.PlayOneShot ( CollisionSound , 0.5f ) ;
			}
			else if( collision.relativeVelocity.magnitude > 20f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 15f ;
				audio.PlayOneShot ( CollisionSound , 0.3f ) ;
			}
			else
			{
				ArmyJeepHealth = ArmyJeepHealth - 10f ;
				audio.PlayOneShot ( CollisionSound , 0.1f ) ;
			}
		}
		else if( collision.gameObject.tag == "Terrain")
		{
			// Terrain hits cost 5, 3 or 2 for speeds above 70, 40 or 15, and nothing at 15 or
			// below.
			if( collision.relativeVelocity.magnitude > 70f )
			{
				ArmyJeepHealth = ArmyJeepHealth - 5.0f ;
			}
			else if( collision.relativeVelocity.magnitude > 40f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 3f ;
			}
			else if( collision.relativeVelocity.magnitude > 15f  )
			{
				ArmyJeepHealth = ArmyJeepHealth - 2f ;
			}
		}
		
		// Smoke switches on once health is 30 or less and is not switched off anywhere in this
		// class.
		if( ArmyJeepHealth <= 30.0f )
		{
			Smoke.SetActive ( true ) ;
		}
	}
	
	void OnTriggerEnter ( Collider other )
	{
		if( other.gameObject.tag == "DownTheRiver" )
		{
			// Zeroing health lets Update schedule MissionFailed on the next frame.
			ArmyJeepHealth = 0.0f ;
		}
		
		else if ( other.gameObject.tag == "RockArea")
		{
			// Entering and leaving RockArea each spawn a RockFall, at RockEntr and at RockExt
			// respectively.
			RockClone = Instantiate ( RockFall , RockEntr.transform.position , RockEntr.transform.rotation ) as GameObject ;
		}
		
		else if( other.gameObject.tag == "Explosives" )
		{
			myAudio.PlayOneShot ( ExpStayAwaySound , 1) ;
			// The blast follows 2 s after the warning sound, even if the jeep has left the trigger
			// by then.
			Invoke ( "Explosion" , 2f ) ;
		}
	}
	
	void OnTriggerExit ( Collider other )
	{
		if( other.gameObject.tag == "SlidingGateOpen" )
		{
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
	
	/// <summary>
	/// Spawns ExplosionBig at ExplosionPoint entries 0 to 6 and widens the main camera's field of
	/// view. It removes the explosives object after 2 s and hands over to AfterExplosion 0.5 s
	/// later.
	/// </summary>
	void Explosion ( )
	{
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
		Invoke ( "AfterExplosion" , 0.5f ) ;
		Handheld.Vibrate ( ) ;
	}
	
	void SlidingGateClose ( )
	{
		// Each call moves the gate back toward local x = 0 at 2 units per second and reschedules
		// itself with zero delay until x is no longer positive.
		if(SlidingGate.transform.localPosition.x > 0)
		{
			SlidingGate.transform.Translate( -2f * Time.deltaTime , 0 , 0 ) ;
			Invoke ( "SlidingGateClose" , 0 ) ;
		}
	}
	
	void AfterExplosion ( )
	{
		// Swaps the jeep for the wreck: the wreck spawns at the jeep's pose and the driver and
		// mesh are hidden. Setting health to 0 lets Update fail the mission.
		ArmyJeepDestroyClone = Instantiate ( ArmyJeepDestroy , ArmyJeep.transform.position , ArmyJeep.transform.rotation ) as GameObject ;
		Invoke ( "TurnOnGravity" , 3f ) ;
		ArmyJeepDriver.SetActive ( false ) ;
		ArmyJeepMeshRend.SetActive ( false ) ;
		ArmyJeep.rigidbody.useGravity = false ;
		ArmyJeepHealth = 0.0f ;
	}
	
	void TurnOnGravity ( )
	{
		ArmyJeepDestroyClone.rigidbody.useGravity = true ;
		// Explosion's delayed Destroy may already have removed the explosives by now, so the
		// lookup can return null.
		GameObject explosives = GameObject.FindWithTag ( "Explosives" ) ;
		if( explosives != null )
			explosives.SetActive ( false ) ;
	}

	void LevelCompleted ( )
	{
		PlayerPrefs.SetString ( "LevelCompleted" , "True" ) ;
		PlayerPrefs.SetString ( "Level1Cleared" , "True" ) ;
		// Example: 60 s saved and 80 health give 0.3 + 0.4 + 1 = 1.7 stars, added to the stored
		// Stars total.
		StarsWin = SavedTime * 0.005f + ArmyJeepHealth * 0.005f + 1f ;
		
		PlayerPrefs.SetFloat ( "Stars" , PlayerPrefs.GetFloat ( "Stars" ) + StarsWin ) ;
	}
	
	void MissionFailed ( )
	{
		PlayerPrefs.SetString ( "GameOver" , "True" ) ;
	}
	
	void OnGui ( )
	{
	}

	// Star refills from VehicleControlScript on the same jeep: health and the fuel clock live here.
	void RefillHealth ( float health ) { ArmyJeepHealth += health ; }
	void RefillTime ( float seconds ) { ElapseFuelTime -= seconds ; }
}
