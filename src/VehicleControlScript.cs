using UnityEngine;
using System;

/// <summary>
/// Drives a four-wheel vehicle from keyboard, mouse and touch input, and draws the HUD and the
/// pause, game-over and level-clear panels with IMGUI. Game state passes through the PlayerPrefs
/// string keys "Paused", "GameOver", "LevelCompleted" and "StartButton". Update reads them to
/// decide whether input is applied, and OnGUI reads and writes them to pick the panel to draw.
/// </summary>
public class VehicleControlScript : MonoBehaviour {

	public GUISkin skin;

	/// <summary>
	/// Wheel colliders. FL's radius and rpm give the displayed speed, FL and FR take the steer
	/// angle, and FR's rpm drives fuel drain.
	/// </summary>
	public WheelCollider FL;
	public WheelCollider FR;
	public WheelCollider RL;
	public WheelCollider RR;
	
	/// <summary>
	/// Read from the "ArmyJeepHealth" pref on each OnGUI call. shownHealth trails it to animate the
	/// bar position.
	/// </summary>
	float health;
	float shownHealth;

	/// <summary>
	/// Fuel counter local to this component. Update drains it, the right-hand bar draws it, and
	/// each star-paid refill adds 100 to it.
	/// </summary>
	float Feul=500;
	
	/// <summary>
	/// Visible wheel meshes. They spin by their collider's rpm, and the front pair is also turned
	/// to the steer angle.
	/// </summary>
	public Transform FL_Transform;
	public Transform FR_Transform;
	public Transform RL_Transform;
	public Transform RR_Transform;
	
	/// <summary>
	/// Recomputed every Update from SteerWheelAngle / 10, then possibly replaced by button or
	/// arrow-key steering before it is given to the front colliders.
	/// </summary>
	public float steerAngle;
	

	//buttons
	GUITexture AccTexture;
	/// <summary>
	/// On-screen controls found by child name in Awake and hit-tested against mouse and touch
	/// positions in Update.
	/// </summary>
	GUITexture BrakeTexture;
	GUITexture ReverseT;
	GUITexture ResetVeh;
	GUITexture PauseT;
	GUITexture Left;
	GUITexture Right;
	
	/// <summary>
	/// Tapping or clicking this image toggles Reverse.
	/// </summary>
	GUITexture Gare_Background;
	
	/// <summary>
	/// Chooses the sign of accelerate torque and where the gear marker is drawn. It can be set by
	/// the R and A keys or toggled by the gear image.
	/// </summary>
	public bool Reverse;
	
	/// <summary>
	/// Held-direction flags. A touch that begins over Left or Right sets its flag, and a touch that
	/// ends there clears it.
	/// </summary>
	bool leftmovement;
	bool rightmovement;
	
	//Controls
	bool ControlBool;
	
	//Loading 
	bool Loading_Bool;
	
	//Textures
	Texture SpeedMeter_Texture;
	/// <summary>
	/// Loaded by resource name in Awake, which overwrites anything assigned before it runs.
	/// </summary>
	Texture Gare;
	Texture Star;
	Texture Layout;

	//Variables
	int tapcount;
	
	/// <summary>
	/// Road speed derived each Update from FL. It is negative while the wheel turns backwards, so
	/// the accelerate logic can tell a rolling-back car from a forward one.
	/// </summary>
	public float CurrentSpeed;
	public float SteerWheelSize;
	public Texture steeringWheelTexture;
	public float SteerWheelAngle;
	public bool WheelTouched;
	/// <summary>
	/// Reverse torque is applied only while CurrentSpeed is above this value. At -30, reversing
	/// stops pushing once speed reaches -30.
	/// </summary>
	public float ReverseTopSpeed = -30;
	/// <summary>
	/// Forward torque is applied only while CurrentSpeed is at or below this value. It also divides
	/// the fuel drain.
	/// </summary>
	public float TopSpeed= 70;

	/// <summary>
	/// The wheel's GUI rectangle, with y measured from the top of the screen. It is compared
	/// against pointer positions only after those positions are flipped.
	/// </summary>
	private Rect SteerWheelRect;
	/// <summary>
	/// Centre of the wheel in screen coordinates, with y measured from the bottom, so it can be
	/// subtracted from raw touch and mouse positions.
	/// </summary>
	private Vector2 SteerWheelCenter;
	/// <summary>
	/// The pointer's angle from straight up on the previous frame. Turning is added as the
	/// difference between frames, not as an absolute angle.
	/// </summary>
	private float SteerWheelTempAngle;

	//Sounds
	
	public GameObject ReverseInd;
	/// <summary>
	/// Stopped in Start. The other sounds in this class play through the component's own audio
	/// source instead.
	/// </summary>
	public AudioSource myAudio;
	/// <summary>
	/// Both clips are replaced in Awake by the Sounds/Click and Sounds/Back resources.
	/// </summary>
	public AudioClip click;
	public AudioClip back;
	
	//SteeringWheel
	private bool ReverseTouch=true;
	/// <summary>
	/// Limit in degrees for SteerWheelAngle in either direction. Divided by 10, it caps steering
	/// from the wheel at 60 degrees.
	/// </summary>
	public float SteerMaxAngle=600;
	/// <summary>
	/// Offset added to the wheel rectangle's centre to form the point the wheel texture rotates
	/// around.
	/// </summary>
	public Vector2 steeringWheelPivotPos = Vector2.zero;
	
	/// <summary>
	/// Last pointer position used for wheel turning, in screen coordinates.
	/// </summary>
	Vector2 touchPos;
	/// <summary>
	/// Degrees per second at which a released wheel returns to centre. Start forces it to 400.
	/// </summary>
	public float WheelBackSpeed=200;
	
	/// <summary>
	/// fingerId of the touch holding the wheel. -1 means no touch has grabbed it yet.
	/// </summary>
	int touchId=-1;
	float AnimCamStop=1;
	
	//Buttons Groups
	public GameObject Buttons;
	/// <summary>
	/// Group holding the Left and Right steering buttons. Start hides it, and Update shows it only
	/// while ControlBool is false.
	/// </summary>
	public GameObject Buttons1;

	//Textures for three sections
	Texture Background_Loading;
	Texture Loading;
	Texture GPBG;
	Texture LCBG;
	Texture GOBG;
	Texture PauseText;
	Texture LevelClearText;
	Texture GameOverText;
	
	Texture Health_Bar;
	Texture HealthCrit;
	Texture ReFeul;
	Texture TimeFeulMaint;

	/// <summary>
	/// Local copy of the "Stars" pref, used for the star count and icons in the HUD.
	/// </summary>
	float Stars=0;
	/// <summary>
	/// One-shot guards so the int prefs "LevelClear", "Pause" and "GameOver" are written once per
	/// event rather than on every OnGUI call.
	/// </summary>
	bool LevelCompletedAd;
	bool PauseBool;
	bool GameOverbool;
	
	///Debug Vars
	
	Quaternion resetRotation;
	float move;
	/// <summary>
	/// Rebuilt every Update so that H or the reset button can move the car to it.
	/// </summary>
	Vector3 resetPosition;
	/// <summary>
	/// Writes every state pref to a running, unpaused value, so the gates in Update and OnGUI start
	/// open whatever was stored by an earlier scene.
	/// </summary>
	void Start(){
		GameOverbool = true;
		PauseBool = true;
		LevelCompletedAd = true;
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("PlayerHealth", 100);

		PlayerPrefs.SetString ("GameOver", "False");
		PlayerPrefs.SetString ("Paused", "False");
		PlayerPrefs.SetString ("LevelCompleted", "False");
		PlayerPrefs.SetString ("StartButton", "True");

		ControlBool = true;
		Loading_Bool = false;
		Buttons1.SetActive(false);
		steerAngle = 0;
		WheelBackSpeed=400;
		Time.timeScale=1;
		// Places the rigidbody's centre of mass 0.5 units above its local origin on the y axis.
		rigidbody.centerOfMass=new Vector3(0,0.5f,0);
		WheelTouched=false;
		
		//SteeringWheel Code
		SteerWheelRect = new Rect(Screen.width * 0.02f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.25f);
		// Pointer angles are measured around this point. At 1280x720, the rect is at x 25.6 and y
		// 396 (from the top) with side 320. The centre is therefore (185.6, 720 - 396 - 160 = 164)
		// with y measured from the bottom.
		SteerWheelCenter = new Vector2(SteerWheelRect.x + SteerWheelRect.width * 0.5f, Screen.height - SteerWheelRect.y - SteerWheelRect.height * 0.5f);
		SteerWheelAngle = 0;
		myAudio.Stop();
	}
	/// <summary>
	/// Runs before Start. It loads textures and sounds and looks up the button images that Update
	/// hit-tests.
	/// </summary>
	void Awake(){
		// The HUD star count is read here, and again after each purchase in OnGUI.
		Stars = PlayerPrefs.GetFloat("Stars");
		Buttons.SetActive(true);

		steeringWheelTexture = Resources.Load("sterring",typeof(Texture)) as Texture;
		// LCBG only holds this texture until it is reassigned to the dialog background a few lines
		// below.
		SpeedMeter_Texture = LCBG = Resources.Load ("speed", typeof(Texture)) as Texture;
		Layout = Resources.Load ("overlay", typeof(Texture)) as Texture;
		// Each lookup needs a child with exactly this name under the group. If one is missing,
		// FindChild yields null and GetComponent throws.
		Gare_Background=Buttons.transform.FindChild("Background_Gare").GetComponent<GUITexture>();
		Left = Buttons1.transform.FindChild("left").GetComponent<GUITexture>();
		Right = Buttons1.transform.FindChild("right").GetComponent<GUITexture>();
		AccTexture=Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();
		ReverseT=Buttons.transform.FindChild("Reverse").GetComponent<GUITexture>();
		ResetVeh=Buttons.transform.FindChild("ResetVeh").GetComponent<GUITexture>();
		
		BrakeTexture=Buttons.transform.FindChild("Brake").GetComponent<GUITexture>();
		PauseT=Buttons.transform.FindChild("Pause").GetComponent<GUITexture>();
		
		// The three panel backgrounds, GPBG, GOBG and LCBG, all load the same resource.
		LevelClearText = Resources.Load("LEVELS.@", typeof(Texture)) as Texture;
		GameOverText = Resources.Load("GAME OVER@", typeof(Texture)) as Texture;
		PauseText = Resources.Load("PAUSE,,@", typeof(Texture)) as Texture;
		GPBG = Resources.Load("DALOG BOX,@", typeof(Texture)) as Texture;
		GOBG = Resources.Load("DALOG BOX,@", typeof(Texture)) as Texture;
		LCBG = Resources.Load("DALOG BOX,@", typeof(Texture)) as Texture;
		Background_Loading = Resources.Load("LOADING..@", typeof(Texture)) as Texture;
		Loading = Resources.Load("Loading", typeof(Texture)) as Texture;	
		Health_Bar  = Resources.Load("health-bar", typeof(Texture)) as Texture;
		HealthCrit  = Resources.Load("health Crit", typeof(Texture)) as Texture;
		ReFeul  = Resources.Load("ReFeul", typeof(Texture)) as Texture;
		TimeFeulMaint  = Resources.Load("TimeFeulMaint", typeof(Texture)) as Texture;

		
		click=Resources.Load("Sounds/Click",typeof(AudioClip))as AudioClip;
		back=Resources.Load("Sounds/Back",typeof(AudioClip))as AudioClip;
		
		Star = Resources.Load("Star", typeof(Texture)) as Texture;
		Gare = Resources.Load("Gare", typeof(Texture)) as Texture;
		
		// The indicator stays hidden until Update sees a negative speed.
		ReverseInd.SetActive(false);
		
	}
	/// <summary>
	/// Each frame this builds the reset pose, handles keys, derives speed and pitch, and applies
	/// steering and torque from keys, mouse and touch. It then spins the wheel meshes, drains fuel
	/// and tracks the on-screen wheel.
	/// </summary>
	void Update(){
		resetPosition=new Vector3();
		resetRotation=new Quaternion();
		// The reset position is the current position moved 5 units along negative x.
		resetPosition.x=transform.position.x-5;
		resetPosition.y=transform.position.y;
		resetPosition.z=transform.position.z;
		resetRotation.x=transform.rotation.x;
		// The reset rotation copies the current quaternion's components but scales y by 0.2. For
		// example, a y of 0.5 becomes 0.1.
		resetRotation.y=0.2f*transform.rotation.y;
		resetRotation.z=transform.rotation.z;
		resetRotation.w=transform.rotation.w;
		
		if(Input.GetKeyDown(KeyCode.H)){
			transform.position=resetPosition;
			transform.rotation=resetRotation;
		}
		// R is tested first, so pressing R and A in the same frame leaves Reverse set.
		if(Input.GetKeyDown(KeyCode.R)){
			Reverse=true;
		}
		else if(Input.GetKeyDown(KeyCode.A)){
			Reverse=false;
		}
		
		// Hides the steering buttons while any pause or end state is flagged.
		if(PlayerPrefs.GetString("LevelCompleted")=="True" || PlayerPrefs.GetString("GameOver")=="True" || PlayerPrefs.GetString("Paused")=="True"){
			Buttons1.SetActive(false);
		}
		// This runs before CurrentSpeed is recomputed below. The indicator and the pitch therefore
		// use last frame's speed, with its sign removed here.
		if (CurrentSpeed < 0){
			CurrentSpeed = -CurrentSpeed;
			ReverseInd.SetActive(true);
		}
		else{
			ReverseInd.SetActive(false);
		}
		if (Input.GetKey(KeyCode.Escape)){
			PlayerPrefs.SetString ("Paused", "True");
			audio.PlayOneShot(click);
		}
				
		// Pitch rises 0.05 per unit of speed from 0.5. For example, speed 30 gives 2.0, and speeds
		// of 50 or more are held at 3.
		audio.pitch = 0.5f + CurrentSpeed /20;
				
		if (audio.pitch > 3f)
			audio.pitch = 3f;
				
		// Speed is 6 × radius × rpm × 60 / 1000. With radius 0.4 and rpm 250, that is 36. Negative
		// rpm gives negative speed, and the value is then rounded to a whole number.
		CurrentSpeed=(6)*FL.radius*FL.rpm*60/1000;
		CurrentSpeed = Mathf.Round (CurrentSpeed);
		// Base steering comes from the drawn wheel. A wheel angle of 300 degrees steers the tyres
		// 30 degrees.
		steerAngle=(SteerWheelAngle/10);
		
		// Driving input is applied only after start and before game over.
		if(PlayerPrefs.GetString("StartButton")=="True" && PlayerPrefs.GetString("GameOver")=="False"){
             if (!ControlBool){
				  Buttons1.SetActive(true);
                if (Left.HitTest(Input.mousePosition) || leftmovement){
                    // The result depends on frame time. Starting from 0 at 0.02 s, (0 - 20) × 0.02
                    // × 25 gives -10.
                    steerAngle = (steerAngle - 20) * Time.deltaTime * 25;
                }else if (Right.HitTest(Input.mousePosition) || rightmovement){    
                    steerAngle = (steerAngle + 20) * Time.deltaTime * 25;
                }
             }
             else{
                 Buttons1.SetActive(false);
             }
             if (Input.GetKey(KeyCode.LeftArrow)){
                    // The arrow keys replace any earlier steer value. An axis value of 1 at 0.02 s
                    // gives 1 × 0.02 × 700 = 14 degrees.
                    steerAngle = Input.GetAxis("Horizontal") * Time.deltaTime * 700;
                 }
                 if (Input.GetKey(KeyCode.RightArrow)){
                     steerAngle = Input.GetAxis("Horizontal") * Time.deltaTime * 700;
                 }
                 // The up arrow lets go of the brake, as the accelerate button does.
                 if (Input.GetKeyDown(KeyCode.UpArrow) && CurrentSpeed <= TopSpeed){
					Debug.Log("Accelerating");
					// Set only on the frame the key goes down. At 0.02 s this is 16, and it stays
					// until another input changes the torque.
					FL.motorTorque = 800 * Time.deltaTime;
					FR.motorTorque = 800 * Time.deltaTime;
					RL.motorTorque = 800 * Time.deltaTime;
					RR.motorTorque = 800 * Time.deltaTime;
					FL.brakeTorque = 0;
					FR.brakeTorque = 0;
					RL.brakeTorque = 0;
					RR.brakeTorque = 0;
                 }
                 if (Input.GetKeyUp(KeyCode.UpArrow)){
					// Releasing up sets a light brake of 10 but leaves motor torque as it was.
					FL.brakeTorque = 10;
					FR.brakeTorque = 10;
					RL.brakeTorque = 10;
					RR.brakeTorque = 10;
                 }
                 if (Input.GetKeyDown(KeyCode.DownArrow)){
                     // Down arrow sets a brake of 100 once on key press. Holding Space reapplies
                     // 100 every frame.
                     FL.brakeTorque = 100;
						FR.brakeTorque = 100;
						RL.brakeTorque = 100;
						RR.brakeTorque = 100;
                 }
                 if (Input.GetKey(KeyCode.Space)){
                     FL.brakeTorque = (100f);
                     FR.brakeTorque = (100f);
                     RL.brakeTorque = (100f);
                     RR.brakeTorque = (100f);
                 }
                 
                 // ReverseTouch stops a held click from toggling again every frame. Releasing over
                 // the gear image re-arms it.
                 if(Input.GetMouseButtonDown(0) && Gare_Background.HitTest(Input.mousePosition)){
                 	if(ReverseTouch)
                 		{Reverse=!Reverse;}
                 	ReverseTouch=false;
                 }
                 if(Input.GetMouseButtonUp(0) && Gare_Background.HitTest(Input.mousePosition)){
                 	ReverseTouch=true;
                 }
                 
                 // Holding the mouse on accelerate drives in the direction chosen by Reverse.
                 // Torque uses fixedDeltaTime, so at 0.02 it is 16 regardless of frame rate.
                 if (Input.GetMouseButton(0) && AccTexture.HitTest(Input.mousePosition)){
                     if (!Reverse){
                         if (CurrentSpeed <= TopSpeed){
                           FL.motorTorque = (800 * Time.fixedDeltaTime);
                           	 FR.motorTorque = (800 * Time.fixedDeltaTime);
                              RL.motorTorque = (800 * Time.fixedDeltaTime);
                              RR.motorTorque = (800 * Time.fixedDeltaTime);
                              FL.brakeTorque = 0;
								FR.brakeTorque = 0;
								RL.brakeTorque = 0;
								RR.brakeTorque = 0;
                         }
                         else{
                             // Above TopSpeed the motor is cut, but the brake is left unchanged.
                             FL.motorTorque = (0);
                             FR.motorTorque = (0);
                             RL.motorTorque = (0);
                             RR.motorTorque = (0);
                         }
                         // This check comes after the brake was cleared above. If the car is
                         // rolling backwards in forward gear, a brake of 50 replaces that zero.
                         if (CurrentSpeed < 0){
                             FL.brakeTorque = (50f);
                             FR.brakeTorque = (50f);
                             RL.brakeTorque = (50f);
                             RR.brakeTorque = (50f);
                         }
                     }else{
                         if (CurrentSpeed > ReverseTopSpeed){
                             // The motor pushes backwards at 500 × fixedDeltaTime, which is -10 at
                             // 0.02, until ReverseTopSpeed is reached.
                             FL.motorTorque = (-500 * Time.fixedDeltaTime);
                             FR.motorTorque = (-500 * Time.fixedDeltaTime);
                             RL.motorTorque = (-500 * Time.fixedDeltaTime);
                             RR.motorTorque = (-500 * Time.fixedDeltaTime);
                              FL.brakeTorque = 0;
								FR.brakeTorque = 0;
								RL.brakeTorque = 0;
								RR.brakeTorque = 0;
                         }
                         else{
                             FL.motorTorque = (0);
                             FR.motorTorque = (0);
                             RL.motorTorque = (0);
                             RR.motorTorque = (0);
                         }
                         // In reverse gear, a car still moving forwards gets a brake of 50 on top
                         // of the reverse torque.
                         if (CurrentSpeed > 0){
                             FL.brakeTorque = (50f);
                             FR.brakeTorque = (50f);
                            RL.brakeTorque = (50f);
                             RR.brakeTorque = (50f);
                         }
                     }
                 }else if(Input.GetMouseButtonUp(0) && AccTexture.HitTest(Input.mousePosition)){
                     // Releasing over accelerate cuts the motor and leaves a brake of 20.
                     FL.motorTorque = (0);
                     FR.motorTorque = (0);
                     RL.motorTorque = (0);
					RR.motorTorque = (0);
                    FL.brakeTorque = (20f);
                     FR.brakeTorque = (20f);
                     RL.brakeTorque = (20f);
                     RR.brakeTorque = (20f);
                     
                 }
                 // The brake holds 100 while pressed, and releasing over it clears the brake to 0.
                 if (Input.GetMouseButton(0) && BrakeTexture.HitTest(Input.mousePosition)){
                 	FL.brakeTorque = (100f);
					FR.brakeTorque = (100f);
					RL.brakeTorque = (100f);
					RR.brakeTorque = (100f);
                 }else if(Input.GetMouseButtonUp(0) && BrakeTexture.HitTest(Input.mousePosition)){
                     FL.brakeTorque = (0f);
                     FR.brakeTorque = (0f);
                      RL.brakeTorque = (0f);
                     RR.brakeTorque = (0f);
                 }
                 // Only the flag is written here. OnGUI then freezes time and draws the pause
                 // panel.
                 if (Input.GetMouseButton(0) && PauseT.HitTest(Input.mousePosition)){
                     PlayerPrefs.SetString("Paused", "True");
                 }
                 
                 // Touch controls are read only while the game is running and ControlBool is set.
                 if (PlayerPrefs.GetString("Paused") == "False" && PlayerPrefs.GetString("LevelCompleted") == "False" && PlayerPrefs.GetString("GameOver") == "False" && ControlBool && PlayerPrefs.GetString("StartButton") == "True"){
                     for (int i = 0; i < Input.touchCount; i++){
                         Touch touch = Input.GetTouch(i);

                         if (!ControlBool){
                         	  Buttons1.SetActive(true);
                             if (touch.phase == TouchPhase.Began && Left.HitTest(touch.position)){
                                 leftmovement = true;
                             }
                             if (touch.phase == TouchPhase.Ended && Left.HitTest(touch.position)){
                                 leftmovement = false;
                             }
                             if (touch.phase == TouchPhase.Began && Right.HitTest(touch.position)){
                                 rightmovement = true;
                             }
                             if (touch.phase == TouchPhase.Ended && Right.HitTest(touch.position)){
                                 rightmovement = false;
                             }
                         }
						
						// Same debounce as the mouse gear toggle. A touch that begins over the
						// image flips Reverse once, and ending a touch over it re-arms the toggle.
						if (touch.phase == TouchPhase.Began && Gare_Background.HitTest(touch.position)&& ReverseTouch) {
							Reverse=!Reverse;
							ReverseTouch=false;
						}
											
						if (touch.phase == TouchPhase.Ended && Gare_Background.HitTest(touch.position)) {
							ReverseTouch=true;
						}
						if (touch.phase == TouchPhase.Began && PauseT.HitTest(touch.position)){
								PlayerPrefs.SetString("Paused", "True");
								audio.PlayOneShot(click);
							}
                         if (touch.phase == TouchPhase.Began && ResetVeh.HitTest(touch.position)){
			                     // A reset button touch moves the car to the pose built at the top
			                     // of this frame.
			                     transform.position=resetPosition;
								 transform.rotation=resetRotation;
							}
                         // Only a stationary touch accelerates, so a finger sliding on the button
                         // applies no torque. Torque is 500 × deltaTime, which is 10 at 0.02 s.
                         if (touch.phase == TouchPhase.Stationary && AccTexture.HitTest(touch.position)){
                             if (!Reverse){
                                 if (CurrentSpeed <= TopSpeed){
									 FL.motorTorque = (500 * Time.deltaTime);
                                     FR.motorTorque = (500 * Time.deltaTime);
									 RL.motorTorque = (500 * Time.deltaTime);
									 RR.motorTorque = (500 * Time.deltaTime); 
									 FL.brakeTorque = 0;
									FR.brakeTorque = 0;
									RL.brakeTorque = 0;
									RR.brakeTorque = 0;
                                 }else{
                                     FL.motorTorque = (0);
                                     FR.motorTorque = (0);
                                     RL.motorTorque = (0);
                                     RR.motorTorque = (0);
                                 }
                                 // Rolling against the chosen gear brakes harder on touch (100)
                                 // than with the mouse (50).
                                 if (CurrentSpeed < 0){
                                     FL.brakeTorque = (100f);
                                     FR.brakeTorque = (100f);
                                     RL.brakeTorque = (100f);
                                     RR.brakeTorque = (100f);
                                 }
							}else{
								if (CurrentSpeed > ReverseTopSpeed){
                                     FL.motorTorque = (-500 * Time.deltaTime);
                                     FR.motorTorque = (-500 * Time.deltaTime);
									 RL.motorTorque = (-500 * Time.deltaTime);
									 RR.motorTorque = (-500 * Time.deltaTime); 
									 FL.brakeTorque = 0;
									FR.brakeTorque = 0;
									RL.brakeTorque = 0;
									RR.brakeTorque = 0;
                                 }else{
                                     FL.motorTorque = (0);
                                     FR.motorTorque = (0);
                                     RL.motorTorque = (0);
                                     RR.motorTorque = (0);
                                 }
                                 if (CurrentSpeed > 0){
                                     FL.brakeTorque = (100f);
                                     FR.brakeTorque = (100f);
                                     RL.brakeTorque = (100f);
                                     RR.brakeTorque = (100f);
                                 }
							}
                         }else if (touch.phase == TouchPhase.Ended && AccTexture.HitTest(touch.position)){
                             // Lifting the finger over accelerate cuts the motor and leaves a
                             // brake of 20.
                             FL.motorTorque = (0);
                             FR.motorTorque = (0);
                             RL.motorTorque = (0);
							RR.motorTorque = (0);
							FL.brakeTorque = (20f);
                             FR.brakeTorque = (20f);
                             RL.brakeTorque = (20f);
                             RR.brakeTorque = (20f);
                         }
                         if (touch.phase == TouchPhase.Stationary && BrakeTexture.HitTest(touch.position)){
                             	// A stationary touch brakes at 50, and a touch that ends over the
                             	// button clears the brake.
                             	FL.brakeTorque = (50f);
								FR.brakeTorque = (50f);
								RL.brakeTorque = (50f);
								RR.brakeTorque = (50f);
							}
							else if (touch.phase == TouchPhase.Ended && BrakeTexture.HitTest(touch.position)){
                             FL.brakeTorque = (0f);
                             FR.brakeTorque = (0f);
                              RL.brakeTorque = (0f);
                             RR.brakeTorque = (0f);
                         }
                     }
                 }
			
			
                 // Steering reaches the colliders only after every input above has had a chance to
                 // change it.
                 FL.steerAngle = steerAngle;
                 FR.steerAngle = steerAngle;
                 // Degrees turned per frame are rpm / 60 × 360 × deltaTime. For example, rpm 120
                 // at 0.02 s turns 14.4 degrees. Front meshes spin about z (negated) and rear
                 // meshes about x.
                 FR_Transform.Rotate(0.0f, 0.0f, (FR.rpm / 60f) * -360f * Time.deltaTime);
                 FL_Transform.Rotate(0.0f, 0.0f, (FL.rpm / 60f) * -360f * Time.deltaTime);
                 RL_Transform.Rotate((RL.rpm / 60f) * 360f * Time.deltaTime, 0.0f, 0f);
                 RR_Transform.Rotate((RR.rpm / 60f) * 360f * Time.deltaTime, 0.0f, 0f);
                
             
                 // Fuel drains in proportion to front-right wheel rpm, forwards or in reverse. For
                 // example, rpm 300 at 0.02 s with TopSpeed 70 removes 6 / 140 ≈ 0.043 per frame.
                 // Starting from 500, the drain has no lower bound.
                 Feul = Feul - (((Mathf.Abs(FR.rpm)*Time.deltaTime)/(2*TopSpeed)));
             
           		// Overwriting the front meshes' Euler angles sets x to 0 and y to the steer angle,
           		// while keeping the z spin added just above.
           		FR_Transform.localEulerAngles= new Vector3(0, steerAngle, FR_Transform.localEulerAngles.z);
				FL_Transform.localEulerAngles= new Vector3(0, steerAngle, FL_Transform.localEulerAngles.z);
		     //SteeringWheel Code
				if (WheelTouched && ControlBool) {
					// Only the finger that grabbed the wheel moves it. Ending or cancelling that
					// touch releases the wheel.
					foreach (Touch touch in Input.touches) {
					
						if(touch.fingerId==touchId) {
							touchPos = touch.position;
							if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
								WheelTouched=false;
							}
						}
					}
					
					if (Input.GetMouseButton(0)) {				
						// GUI rectangles measure y from the top, so the mouse y is flipped before
						// the test. A mouse outside the wheel leaves touchPos unchanged.
						if (SteerWheelRect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0))) {
							touchPos = Input.mousePosition;
						}
					}
					if (Input.GetMouseButtonUp(0)) {
						WheelTouched=false;
					}
					
					// Vector2.Angle returns an unsigned 0 to 180 degrees from straight up, so the
					// side of the centre decides the sign of the change below.
					float NewSteerWheelTempAngle = Vector2.Angle(Vector2.up, touchPos - SteerWheelCenter);
					
					
					// Pointers within 20 pixels of the centre are ignored, because small moves
					// there swing the angle widely. Moving from 30 to 50 degrees on the right side
					// adds 20, and the same move on the left side subtracts 20.
					if (Vector2.Distance(touchPos, SteerWheelCenter) > 20) {
						if (touchPos.x > SteerWheelCenter.x) {
							SteerWheelAngle += NewSteerWheelTempAngle - SteerWheelTempAngle;
						}
						else {
							SteerWheelAngle -= NewSteerWheelTempAngle - SteerWheelTempAngle;
						}
					}
					
					// Keeps the wheel within ±SteerMaxAngle, which is ±600 by default.
					if (SteerWheelAngle > SteerMaxAngle) {
						SteerWheelAngle = SteerMaxAngle;
					}
					else if (SteerWheelAngle < -SteerMaxAngle) {
						SteerWheelAngle = -SteerMaxAngle;
					}
					// Stored even inside the 20-pixel zone, so the next frame's change is measured
					// from here.
					SteerWheelTempAngle = NewSteerWheelTempAngle;
		}
		else {
			foreach (Touch touch in Input.touches) {			 
				if(touch.phase==TouchPhase.Began) {
					// A touch that begins inside the wheel rectangle (with y flipped) grabs it,
					// recording its finger and starting angle.
					if (SteerWheelRect.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))) {
						WheelTouched = true;
						SteerWheelTempAngle = Vector2.Angle(Vector2.up, touch.position - SteerWheelCenter);
						touchId=touch.fingerId;
					}
				}
			}
			
			// A mouse grab sets the starting angle but not touchId.
			if (Input.GetMouseButtonDown(0)) {			
				if (SteerWheelRect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0))) {
					WheelTouched = true;
					Vector2 MousePos=Input.mousePosition;
					SteerWheelTempAngle = Vector2.Angle(Vector2.up, MousePos - SteerWheelCenter);
				}
			}
			
			
			
			// A released wheel eases back by WheelBackSpeed × deltaTime. At 400 and 0.02 s that is
			// 8 degrees a frame: 100 becomes 92, while 5 snaps to 0.
			if (!Mathf.Approximately(0, SteerWheelAngle)) {
				var offset = WheelBackSpeed * Time.deltaTime;
				if (Mathf.Abs(offset) > Mathf.Abs(SteerWheelAngle)) {
					SteerWheelAngle = 0;
				} else if (SteerWheelAngle > 0) {
					SteerWheelAngle -= offset;
				} else {
					SteerWheelAngle += offset;
				}
			}
		}
           }
                
   
    }
	
	
	/// <summary>
	/// IMGUI calls this more than once per frame, for layout and for each event. Button handlers
	/// run on the click event, and the state writes below repeat on every call.
	/// </summary>
	void OnGUI(){
		// The HUD is drawn only while the game is running with no pause or end state.
		if(PlayerPrefs.GetString("GameOver")=="False" && PlayerPrefs.GetString("Paused")=="False" && PlayerPrefs.GetString("StartButton")=="True" && PlayerPrefs.GetString("LevelCompleted")=="False"){
				if(!Reverse){
					// The gear marker sits at 93% of screen width in forward gear and at 83.5% in
					// reverse.
					GUI.DrawTexture(new Rect(Screen.width*0.93f,Screen.height*0.265f , Screen.width*0.035f,Screen.height*0.09f),Gare);
				}
				else{
					GUI.DrawTexture(new Rect(Screen.width*0.835f,Screen.height*0.265f , Screen.width*0.035f,Screen.height*0.09f),Gare);
				
				}
				
				if(GUI.Button (new Rect (Screen.width * 0.86f, Screen.height * 0.5f, Screen.width * 0.1f, Screen.height * 0.4f), string.Empty, skin.customStyles[12]))
				{
					
				}
				
				if(GUI.Button (new Rect (Screen.width * 0.71f, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.3f), string.Empty, skin.customStyles[13]))
				{
					
				}
				
				// Pause button. It sets the flag that the pause branch below acts on.
				if(GUI.Button (new Rect (Screen.width * 0.01f,  Screen.height * 0.015f, Screen.width * 0.03f, Screen.height * 0.07f), string.Empty, skin.customStyles[1])) 
				{
					PlayerPrefs.SetString ("Paused","True");
				}

				// Speed is shown without its sign. Remaining time comes from the "RemTime" pref.
				GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.001f,Screen.width*0.08f,Screen.height*0.08f),Mathf.Abs(CurrentSpeed).ToString(), skin.customStyles[21]);
				GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.001f,Screen.width*0.1f,Screen.height*0.08f),PlayerPrefs.GetFloat("RemTime").ToString(), skin.customStyles[21]);
				// Full-screen overlay drawn over the HUD.
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TimeFeulMaint);
				
				health = PlayerPrefs.GetFloat("ArmyJeepHealth");
		
				// shownHealth eases toward the stored health for the bar position. The bar length
				// uses the raw value.
				if (health != shownHealth) {
			        shownHealth = Mathf.Lerp(shownHealth, health, Time.fixedDeltaTime);
			    }
			    // The bar top is at (0.5 - shownHealth / 1400) of screen height, and its length is
			    // 0.55 × height × health / 120. At health 100 and height 720, the top is at about
			    // 309 and the length about 330.
			    GUI.DrawTexture(new Rect(Screen.width*0.0f, Screen.height*(0.5f-shownHealth/1400), Screen.width*0.01f, (Screen.height*0.55f)*(PlayerPrefs.GetFloat("ArmyJeepHealth")/120)), Health_Bar);
			    
			    // The warning and the refill button appear only when health is below 30.
			    if (health < 30) {
			    	GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.42f,Screen.width*0.2f, Screen.height*0.05f), string.Empty, skin.customStyles[14]);
				  	if (GUI.Button(new Rect (0, Screen.height*0.4f, Screen.width*0.08f, Screen.height*0.08f), string.Empty, skin.customStyles[15]))
					{
			           // Each refill costs one stored star and is refused below one. Health
			           // refills add 50 and have no upper cap.
			           // The mission script on the jeep owns health and the fuel clock, and writes
			           // both prefs each frame, so the health and time refills go to it too.
			           if ( PlayerPrefs.GetFloat("Stars") >= 1f) 
			        	{
							PlayerPrefs.SetFloat("ArmyJeepHealth", PlayerPrefs.GetFloat("ArmyJeepHealth") + 50);
							SendMessage("RefillHealth", 50f);
							PlayerPrefs.SetFloat("Stars", PlayerPrefs.GetFloat("Stars") - 1f);
							Stars = PlayerPrefs.GetFloat("Stars");
						}
					}
				}
				// Fuel bar on the right edge. At Feul 500 and height 720, its top is at about 391
				// and its length 504 × 0.5 = 252.
				GUI.DrawTexture(new Rect(Screen.width*(0.99f), Screen.height*(0.9f-Feul/1400), Screen.width*0.01f, (Screen.height*0.7f)*(Feul/1000)), Health_Bar);
	
				// Below 20 fuel, a refill button appears. It adds 100 to the local counter for one
				// star.
				if(Feul<20)
				{
					GUI.Label(new Rect(Screen.width*0.7f,Screen.height*0.915f,Screen.width*0.25f, Screen.height*0.08f), string.Empty, skin.customStyles[16]);
				  	if (GUI.Button(new Rect (Screen.width*0.945f, Screen.height*0.92f, Screen.width*0.07f, Screen.height*0.09f), string.Empty, skin.customStyles[17]))
					{
			           if ( PlayerPrefs.GetFloat("Stars") >= 1f) 
			        	{
							Feul=Feul+100;
							PlayerPrefs.SetFloat("Stars", PlayerPrefs.GetFloat("Stars") - 1f);
							Stars = PlayerPrefs.GetFloat("Stars");
						}
					}
				}
				// Below 10 seconds remaining, a button buys 50 more seconds for one star, written
				// to the pref and also sent by message.
				if(PlayerPrefs.GetFloat("RemTime")<10)
				{
					Debug.Log("remTime");
					GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.1f,Screen.width*0.28f, Screen.height*0.06f), string.Empty, skin.customStyles[18]);
				  	if (GUI.Button(new Rect (Screen.width*0.33f, Screen.height *0.025f, Screen.width*0.08f, Screen.height*0.1f), string.Empty, skin.customStyles[19]))
					{
			         	if ( PlayerPrefs.GetFloat("Stars") >= 1f) 
			        	{
							PlayerPrefs.SetFloat("RemTime", PlayerPrefs.GetFloat("RemTime") + 50);
							SendMessage("RefillTime", 50f);
							PlayerPrefs.SetFloat("Stars", PlayerPrefs.GetFloat("Stars") - 1f);
							Stars = PlayerPrefs.GetFloat("Stars");
						}
					}
				}
				
				// The HUD shows the whole-number part of the star count.
				GUI.Label(new Rect(Screen.width*0.6f ,Screen.height*0.033f,Screen.width*0.08f,Screen.height*0.08f),Mathf.FloorToInt(Stars).ToString(), skin.customStyles[21]);	
				// Up to five star icons are drawn, one for each whole star in the stored count.
				if (Stars>=1)
					GUI.DrawTexture(new Rect(Screen.width*0.463f ,Screen.height*0.0215f,Screen.width*0.025f,Screen.height*0.07f),Star);
				if (Stars>=2)
					GUI.DrawTexture(new Rect(Screen.width*0.487f ,Screen.height*0.0215f,Screen.width*0.025f,Screen.height*0.07f),Star);
				if (Stars>=3)
					GUI.DrawTexture(new Rect(Screen.width*0.509f ,Screen.height*0.0215f,Screen.width*0.025f,Screen.height*0.07f),Star);
				if (Stars>=4)
					GUI.DrawTexture(new Rect(Screen.width*0.531f ,Screen.height*0.0215f,Screen.width*0.025f,Screen.height*0.07f),Star);
				if (Stars>=5)
					GUI.DrawTexture(new Rect(Screen.width*0.555f ,Screen.height*0.0215f,Screen.width*0.025f,Screen.height*0.07f),Star);
		}	
		
		// Applies to controls drawn after this point. The HUD above passes its styles explicitly.
		GUI.skin = skin;

		
		// Once a reload starts, the loading image is drawn over this frame's remaining GUI.
		if (Loading_Bool) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width*1, Screen.height*1), Background_Loading);
		}
		// While paused, each call hides the buttons and mutes and freezes the game. PauseBool
		// keeps the int "Pause" pref to a single write per pause.
		if (PlayerPrefs.GetString ("Paused") == "True") {
			Buttons.SetActive(false);
			PlayerPrefs.SetString ("StartButton", "False");
						
			if(PauseBool){
				PlayerPrefs.SetInt ("Pause", 1);
				PauseBool = false;
			}
			audio.mute = true;
			Time.timeScale=0;
			GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.1f , Screen.width*0.65f,Screen.height*0.8f),GPBG);
			GUI.DrawTexture(new Rect(Screen.width*0.65f,Screen.height*0.15f , Screen.width*0.14f,Screen.height*0.05f),PauseText);
				
			// Resume clears the pause and restores time and sound. It also sets GameOver to
			// "False".
			if(GUI.Button(new Rect(Screen.width*0.345f, Screen.height*0.32f , Screen.width*0.36f,Screen.height*0.11f),string.Empty,skin.customStyles[0])){
				Buttons.SetActive(true);
				PauseBool = true;
				PlayerPrefs.SetString ("GameOver", "False");
				PlayerPrefs.SetString ("StartButton", "True");	
				PlayerPrefs.SetString ("Paused", "False");
				Time.timeScale= 1;
				audio.mute = false;
				audio.PlayOneShot(back);
			}
			
			// Restart reloads the current scene with time running again, so the new scene does not
			// start frozen.
			if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.5f , Screen.width*0.36f,Screen.height*0.11f),string.Empty,skin.customStyles[10])){
				
					Loading_Bool = true;
					Time.timeScale= 1;
					PlayerPrefs.SetString ("Paused", "False");
					PlayerPrefs.SetString ("StartButton", "True");
					audio.mute = false;
					audio.PlayOneShot(click);
					Application.LoadLevel(Application.loadedLevel);
			} 
			
			// Menu unpauses and loads scene 1.
			if(GUI.Button(new Rect(Screen.width*0.255f, Screen.height*0.68f , Screen.width*0.36f,Screen.height*0.11f),string.Empty,skin.customStyles[9])){
				
					Time.timeScale= 1;
					PlayerPrefs.SetString ("Paused", "False");
					audio.mute = false;
					audio.PlayOneShot(click);
 					Application.LoadLevel(1);
			}
		}
	
		// Writes the int "GameOver" pref only on the first call that sees the game-over flag.
		if (PlayerPrefs.GetString("GameOver") == "True" && GameOverbool){
			PlayerPrefs.SetInt ("GameOver" ,1);
			GameOverbool = false;
		}
		
		// Game over freezes time, clears ControlBool so the wheel and touch controls stop, and
		// hides both button groups.
		if (PlayerPrefs.GetString ("GameOver") == "True") {
			audio.mute = true;
			Time.timeScale=0;			
			GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.1f , Screen.width*0.65f,Screen.height*0.8f),GOBG);
			GUI.DrawTexture(new Rect(Screen.width*0.63f,Screen.height*0.15f , Screen.width*0.14f,Screen.height*0.05f),GameOverText);
			
			ControlBool = false;
			
			Buttons1.SetActive(false);
			Buttons.SetActive(false);
	
			PlayerPrefs.SetString ("StartButton", "False");
			// Game over silences all audio through the listener volume. Retry and Menu set it back
			// to 1.
			AudioListener.volume=0;
	
			// Retry reloads this scene. Menu loads scene 1.
			if(GUI.Button(new Rect(Screen.width*0.345f, Screen.height*0.35f , Screen.width*0.36f,Screen.height*0.11f),string.Empty,skin.customStyles[10])){
				
					Loading_Bool = true;
					Time.timeScale= 1;
					PlayerPrefs.SetString ("GameOver", "False");
					PlayerPrefs.SetString ("StartButton", "True");
					AudioListener.volume=1;
					audio.PlayOneShot(click);
					Application.LoadLevel(Application.loadedLevel);
			} 
			
			if(GUI.Button(new Rect(Screen.width*0.26f, Screen.height*0.6f , Screen.width*0.36f,Screen.height*0.11f),string.Empty,skin.customStyles[9])){
					Time.timeScale= 1;
					PlayerPrefs.SetString ("GameOver", "False");
					AudioListener.volume=1;
					audio.mute = false;
					audio.PlayOneShot(click);
 					Application.LoadLevel(1);
			}
		}
		
		// Level clear writes the int "LevelClear" pref once, then freezes time and disables
		// controls on every call.
		if (PlayerPrefs.GetString ("LevelCompleted") == "True") {
			
			if(LevelCompletedAd){
				PlayerPrefs.SetInt ("LevelClear", 1);
				LevelCompletedAd = false;
			}
			ControlBool = false;
			Buttons1.SetActive(false);
			Buttons.SetActive(false);

			PlayerPrefs.SetString ("StartButton", "False");
			audio.mute = true;
			Time.timeScale = 0;	
			
			// The dialog is hidden once loading begins.
			if(!Loading_Bool){
				GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.1f , Screen.width*0.65f,Screen.height*0.8f),LCBG);
				GUI.DrawTexture(new Rect(Screen.width*0.65f,Screen.height*0.15f , Screen.width*0.14f,Screen.height*0.05f),LevelClearText);
			}
			// Build index 10 is the last level: its next button shows the loading screen and goes
			// back to the menu, scene 1.
			if(Application.loadedLevel!=10 && !Loading_Bool){
				if (GUI.Button (new Rect (Screen.width * 0.345f, Screen.height * 0.32f, Screen.width * 0.36f, Screen.height * 0.11f), string.Empty, skin.customStyles[11])) {
					Loading_Bool = true;
					Time.timeScale = 1;
					PlayerPrefs.SetString ("LevelCompleted", "False");
					PlayerPrefs.SetString ("StartButton", "True");	
					audio.mute = false;
					audio.PlayOneShot(click);
						Application.LoadLevel(Application.loadedLevel + 1);
				}
			}
			else if(Application.loadedLevel==10){
				if (GUI.Button (new Rect (Screen.width * 0.345f, Screen.height * 0.32f, Screen.width * 0.36f, Screen.height * 0.11f), string.Empty, skin.customStyles[11])) {
					Loading_Bool = true;
					Time.timeScale = 1;
					PlayerPrefs.SetString ("LevelCompleted", "False");
					audio.mute = false;
					audio.PlayOneShot(click);
					Application.LoadLevel(1);
				}
			}
			// Retry and Menu are offered only until a load begins.
			if(!Loading_Bool && GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.5f , Screen.width*0.36f,Screen.height*0.11f),string.Empty,skin.customStyles[10])){
				
					Loading_Bool = true;
					Time.timeScale= 1;
					PlayerPrefs.SetString ("LevelCompleted", "False");
					PlayerPrefs.SetString ("StartButton", "True");
					audio.mute = false;
					audio.PlayOneShot(click);
					Application.LoadLevel(Application.loadedLevel);
			} 
			
			if(!Loading_Bool && GUI.Button(new Rect(Screen.width*0.255f, Screen.height*0.68f , Screen.width*0.36f,Screen.height*0.11f),string.Empty,skin.customStyles[9])){
				
					Time.timeScale= 1;
					PlayerPrefs.SetString ("LevelCompleted", "False");
					audio.mute = false;
					audio.PlayOneShot(click);
 					Application.LoadLevel(1);
			}
				
		}
			
		
		// The GUI matrix is saved before rotating around the wheel pivot and restored afterwards,
		// so later GUI is not drawn rotated.
		Matrix4x4 TempMat = GUI.matrix;
		GUIUtility.RotateAroundPivot(SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);
		if(PlayerPrefs.GetString ("StartButton") == "True" && ControlBool)
		{
			GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);
		}
		GUI.matrix = TempMat;
	}
}
