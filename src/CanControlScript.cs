/*
 * Drives a four-wheeled car from keyboard, mouse and touch input, using on-screen GUITexture
 * buttons and a draggable on-screen steering wheel, and draws the health bar and the pause, game
 * over and level clear menus with immediate-mode GUI. Each frame Update reads input and writes
 * motorTorque, brakeTorque and steerAngle onto the four WheelColliders, and a later handler in the
 * same frame overwrites what an earlier one set. State shared with other scripts passes through
 * PlayerPrefs keys such as "StartButton", "PlayerHealth" and "LevelComplete", and through the
 * static FireScript.paused flag. Collisions lower health, and at zero health CallGameOver runs
 * after a delay; OnGUI then freezes time and shows the game over menu. Awake looks up the button
 * textures that Update hit-tests, and Unity runs Awake before Start and Update.
 */
using UnityEngine;

public class CanControlScript : MonoBehaviour {

    public GUISkin skin;
    private bool levelClear;
    //Sound
    public AudioClip CarCrash, blastSFX;
    public int Crashes;
    public GameObject firePlace,blastEff,alarm;
    //Wheel Colliders
    public WheelCollider FL;
    public WheelCollider FR;
    public WheelCollider RL;
    public WheelCollider RR;
    public GameObject Nav1;
    //Wheel Transform
    public float GoalTimer;
    public Transform FL_Transform;
    public Transform FR_Transform;
    public Transform RL_Transform;
    public Transform RR_Transform;
    /// <summary>
    /// Degrees applied to both front wheel colliders and front wheel meshes each frame, taken from
    /// the steering wheel's angle divided by 20 or from the horizontal keyboard axis.
    /// </summary>
    public float steerAngle;


    /// <summary>
    /// Set to 75 in Start; the accelerate handlers add torque only while CurrentSpeed is at or
    /// below it.
    /// </summary>
    private float TopSpeed;
    /// <summary>
    /// CurrentSpeed turns negative when the front-left wheel spins backwards, so a negative value
    /// here caps reverse speed: with -20, reverse torque is applied only while the speed stays
    /// above -20.
    /// </summary>
    public float ReverseTopSpeed;
    //Speed Variables
    public float CurrentSpeed;
    //Textures
    private GUITexture AccTexture;
    private GUITexture BrakeTexture;
    private GUITexture ReverseT;
    private GUITexture PauseT;
    
    public bool Reverse;
    
    private AudioClip click,back;

    //Steering Wheel Control Variable
    public float SteerWheelSize;
    public Texture2D steeringWheelTexture;
    /// <summary>
    /// Rotation in degrees of the drawn steering wheel, clamped to ±SteerMaxAngle; divided by 20 it
    /// gives the wheel steer angle, so the default 500 allows at most 25 degrees.
    /// </summary>
    float SteerWheelAngle = 0;
    public float SteerMaxAngle = 500.0f;
    public bool WheelTouched;
    /// <summary>
    /// In GUI space, with its origin at the top left, while SteerWheelCenter is in screen space
    /// with its origin at the bottom left, so y is flipped whenever a pointer is tested against
    /// this rect.
    /// </summary>
    Rect SteerWheelRect;
    Vector2 SteerWheelCenter;
    /// <summary>
    /// Pointer angle from the previous frame, so each frame adds only the change in angle to
    /// SteerWheelAngle.
    /// </summary>
    float SteerWheelTempAngle;
    Vector2 touchPos;
    public Vector2 steeringWheelPivotPos = Vector2.zero;
    /// <summary>
    /// Degrees per second the steering wheel turns back toward zero when released; Start overwrites
    /// it with 400.
    /// </summary>
    public float WheelBackSpeed = 200.0f;
    /// <summary>
    /// fingerId of the touch that grabbed the steering wheel, -1 until one does; only that finger
    /// moves the wheel.
    /// </summary>
    private int touchId = -1;
    private bool LevelCompleted,GameOver;
    //Buttons
    public GameObject Buttons;

    public bool pessengerDone;
    
    private bool GamePaused;

    //Pause Menu Variables
    private Texture GPBG,LCBG,GOBG;
    
    public bool DisableButtons;

    /// <summary>
    /// Static, so its value is shared by all instances and kept across scene loads; Start resets it
    /// to false.
    /// </summary>
    public static bool started;


    private bool rewardVideo;
    
    private bool done;
    
    //Navigation Arrow 
    public GameObject Navigator;

    //Pause Screen Texture
    public Texture PauseText,  GameOverText, LevelClearText;
    
    //Collision Bar
    private Texture Background_Bar, Collision_Bar;

    //Smoke Variable
    public GameObject Smoke, SmokePoint;
    private GameObject SmokeClone;

    //Bools For Events
    private bool PauseBool;
    /// <summary>
    /// These guards start true so that each event writes its PlayerPrefs flag only once; OnGUI
    /// re-arms PauseBool on resume.
    /// </summary>
    private bool GameOverBool;
    private bool LevelClearBool;

    //Sequence
    public int Stops = 1;

    void Start () {


        PauseBool = true;
        GameOverBool = true;
        LevelClearBool = true;
        
        // Health lives in PlayerPrefs and not in a field, so each level load resets it to 100;
        // Update and OnGUI read it every frame.
        PlayerPrefs.SetInt("PlayerHealth", 100);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("LevelClear", 0);

        //Navigation Arrow is not activated whenever game starts
        Navigator.SetActive(false);
        WheelBackSpeed = 400.0f;

       
        //For Analysts
        if (GoogleAnalyticsV3.instance)
        {
              // Logs the screen as the loaded scene index minus one, only when an analytics
              // instance exists.
              GoogleAnalyticsV3.instance.LogScreen("Level " + ((Application.loadedLevel) - 1));
        }


        TopSpeed = 75;

        //Gameplay Controls
        DisableButtons = false;
        started = false;
        Crashes = 0;
        
              
        levelClear = false;
         rewardVideo = false;
        done = false;
        
        // Overrides the centre of mass that Unity computes from the colliders, placing it 0.5
        // units up the car's local y axis.
        rigidbody.centerOfMass = new Vector3(0f, 0.5f, 0f);
        
        
        // GetInt returns 0 for a missing key, so the first level played stores 1.
        PlayerPrefs.SetInt("LevelsPlayed", PlayerPrefs.GetInt("LevelsPlayed") + 1);
        
        // Resets time here because the menus set timeScale to 0 while they are shown.
        Time.timeScale = 1.0f;

        //Steering Wheel 
        WheelTouched = false;
        // Width and height both come from Screen.width, so the rect is square; at 1920x1080 it
        // sits at x 38.4, y 594 and is 480 pixels across.
        SteerWheelRect = new Rect(Screen.width * .02f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.25f);
        // Converts the rect's centre to screen space: at 1920x1080, x is 38.4 + 240 = 278.4 and y
        // is 1080 - 594 - 240 = 246.
        SteerWheelCenter = new Vector2(SteerWheelRect.x + SteerWheelRect.width * 0.5f, Screen.height - SteerWheelRect.y - SteerWheelRect.height * 0.5f);
        // to make sure the Wheel always start from 0
        SteerWheelAngle = 0.0f;

        // Only the exact string "FALSE" mutes the global listener; any other value, a missing key
        // included, sets full volume.
        if (PlayerPrefs.GetString("Sound") == "FALSE")
        {
            AudioListener.volume = 0;
        }else AudioListener.volume = 1.0f;

        // Integer arithmetic, so at a width of 1920 the font size is 28800 / 1000 = 28.
        skin.label.fontSize = Screen.width * 15 / 1000;
   
    }

    void Awake()
    {

       // Update shows or hides this object every frame from the StartButton preference.
       Buttons.SetActive(true);

        //Buttons
        AccTexture = Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();
        ReverseT = Buttons.transform.FindChild("Reverse").GetComponent<GUITexture>();
        BrakeTexture = Buttons.transform.FindChild("Brake").GetComponent<GUITexture>();
        PauseT = Buttons.transform.FindChild("Pause").GetComponent<GUITexture>();

        // All three menu backgrounds load the same "Dialog" texture.
        GPBG = Resources.Load("Dialog", typeof(Texture)) as Texture;
        GOBG = Resources.Load("Dialog", typeof(Texture)) as Texture;
        LCBG = Resources.Load("Dialog", typeof(Texture)) as Texture;
        Background_Bar = Resources.Load("timer", typeof(Texture)) as Texture;
        Collision_Bar = Resources.Load("CollisionBar", typeof(Texture)) as Texture;

        click = Resources.Load("Sounds/Click", typeof(AudioClip)) as AudioClip;
        back = Resources.Load("Sounds/Back", typeof(AudioClip)) as AudioClip;
        
    }

    void Update()
    {

        // Sets this object's own engine audio each frame from a separate key; any value other than
        // "True" silences it.
        if (PlayerPrefs.GetString("SoundBool") == "True")
        {
            audio.volume = 1.0f;
        }
        else { audio.volume = 0f; }


        // While health is zero or less, CallGameOver is scheduled again every frame and the brakes
        // are forced on; CallGameOver only sets flags, so the repeated calls add nothing once game
        // over is set.
        if (PlayerPrefs.GetInt("PlayerHealth") <= 0)
        {
            Invoke("CallGameOver", 3.0f);
            Breakfunction();

        }



        // StartButton gates the whole HUD; the pause and game over paths set it to "False" and
        // resume sets it back to "True".
        if (PlayerPrefs.GetString("StartButton") == "False")
        {
            Buttons.SetActive(false);
            Navigator.SetActive(false);
        }
        else {
            Buttons.SetActive(true);
            Navigator.SetActive(true);
        }
        

        //Pause Events
        if (GameOver || GamePaused || LevelCompleted)
        {
            // By the frame after a pause or game over, the block above has already hidden the
            // buttons, so this is skipped; OnGUI's menus pause the fire themselves, and the pause
            // menu mutes the alarm.
            if (Buttons.activeInHierarchy)
            {
                Buttons.SetActive(false);
                FireScript.paused = true;
                alarm.audio.mute = true;
            }
        }


        // Takes the absolute value of the speed left by the previous frame, so engine pitch also
        // rises in reverse; the speed is recomputed below and can turn negative again.
        if (CurrentSpeed < 0)
            CurrentSpeed = -CurrentSpeed;


        // Pitch grows by 1 for every 20 units of speed: a speed of 40 gives 1 + 2 = 3, the cap, so
        // above 40 the pitch stays at 3.
        audio.pitch = 1f + CurrentSpeed / 20;
        if (audio.pitch > 3)
        {
            audio.pitch = 3;
        }



        // Only sets the flag; OnGUI does the pause work on its next call.
        if (Input.GetKey(KeyCode.Escape))
        {
            GamePaused = true;
        }
        //Calculate speed of vehicle
        CurrentSpeed = 2 * 3 * FL.radius * FL.rpm * 60 / 1000;
        CurrentSpeed = Mathf.Round(CurrentSpeed);


        //Steering wheel Control

        steerAngle = SteerWheelAngle/20;

        // Keyboard axis drive, and steering while a steering key is held; otherwise the steering
        // wheel's angle above is kept. The on-screen and touch handlers below can overwrite these
        // torques in the same frame.
        RL.motorTorque = Input.GetAxis("Vertical") * Time.deltaTime * 500;
        RR.motorTorque = Input.GetAxis("Vertical") * Time.deltaTime * 500;
        if (Input.GetAxis("Horizontal") != 0)
            steerAngle = Input.GetAxis("Horizontal") * Time.deltaTime * 500;
        
        
        // GetKeyDown fires only on the frame the key is pressed, so the up arrow applies torque
        // for that one frame; it lets go of the brake, as the accelerate button does.
        if (Input.GetKeyDown(KeyCode.UpArrow) && CurrentSpeed <= TopSpeed)
        {
            Debug.Log("Speeding");
            FL.motorTorque = 1000 * Time.deltaTime;
            FR.motorTorque = 1000 * Time.deltaTime;
            RL.motorTorque = 1000 * Time.deltaTime;
            RR.motorTorque = 1000 * Time.deltaTime;
            FL.brakeTorque = 0;
            FR.brakeTorque = 0;
            RL.brakeTorque = 0;
            RR.brakeTorque = 0;

        }
        // Leaves brakeTorque untouched, so a brake set earlier, by Space for instance, stays on
        // while reversing with the down arrow.
        if (Input.GetKey(KeyCode.DownArrow))
        {
            FL.motorTorque = -1000 * Time.deltaTime;
            FR.motorTorque = -1000 * Time.deltaTime;
            RL.motorTorque = -1000 * Time.deltaTime;
            RR.motorTorque = -1000 * Time.deltaTime;
        }
        // Nothing in the keyboard path clears this brake; a later accelerate press or a brake
        // button release sets it back to 0.
        if (Input.GetKey(KeyCode.Space))
        {
            
            FL.brakeTorque = 100;
            FR.brakeTorque = 100;
            RL.brakeTorque = 100;
            RR.brakeTorque = 100;

        }

        // Mouse handling for the on-screen buttons, checked only while the HUD is shown; HitTest
        // takes screen pixel coordinates.
        if (PlayerPrefs.GetString("StartButton") == "True")
        {
            //Pause Button
            if (Input.GetMouseButton(0) && PauseT.HitTest(Input.mousePosition))
            {
                GamePaused = true;
            }

            //Reverse Car
            if ((Input.GetMouseButton(0) && ReverseT.HitTest(Input.mousePosition) && !DisableButtons))
            {
                Reverse = !Reverse;

                // Uses fixedDeltaTime, which does not change with frame rate: at the default 0.02
                // the torque is -10. When the car is still moving forward, the brake set below
                // replaces the zero brake set here.
                if (CurrentSpeed > ReverseTopSpeed)
                {
                    FL.motorTorque = -500f * Time.fixedDeltaTime;
                    FR.motorTorque = -500f * Time.fixedDeltaTime;
                    RL.motorTorque = -500f * Time.fixedDeltaTime;
                    RR.motorTorque = -500f * Time.fixedDeltaTime;
                    FL.brakeTorque = 0;
                    FR.brakeTorque = 0;
                    RL.brakeTorque = 0;
                    RR.brakeTorque = 0;

                }
                else
                {
                    FL.motorTorque = 0;
                    FR.motorTorque = 0;
                    RL.motorTorque = 0;
                    RR.motorTorque = 0;
                }
                if (CurrentSpeed > 0)
                {
                    FL.brakeTorque = 100f;
                    FR.brakeTorque = 100f;
                    RL.brakeTorque = 100f;
                    RR.brakeTorque = 100f;
                }


            }
            //Break 
            else if (Input.GetMouseButtonUp(0) && ReverseT.HitTest(Input.mousePosition))
            {

                // On release over the button, torque is cut and a light brake of 10 is left so the
                // car slows.
                FL.motorTorque = 0;
                FR.motorTorque = 0;
                RL.motorTorque = 0;
                RR.motorTorque = 0;
                FL.brakeTorque = 10;
                FR.brakeTorque = 10;
                RL.brakeTorque = 10;
                RR.brakeTorque = 10;
            }


            // Acceleration TEXTURE
            if (Input.GetMouseButton(0) && AccTexture.HitTest(Input.mousePosition) && !DisableButtons)
            {
                // At the default fixedDeltaTime of 0.02 this is a torque of 14; above TopSpeed the
                // torque is cut but the car is not braked.
                if (CurrentSpeed <= TopSpeed)
                {
                    FL.motorTorque = 700 * Time.fixedDeltaTime;
                    FR.motorTorque = 700 * Time.fixedDeltaTime;
                    RL.motorTorque = 700 * Time.fixedDeltaTime;
                    RR.motorTorque = 700 * Time.fixedDeltaTime;
                    FL.brakeTorque = 0;
                    FR.brakeTorque = 0;
                    RL.brakeTorque = 0;
                    RR.brakeTorque = 0;
                }
                else
                {
                    FL.motorTorque = 0;
                    FR.motorTorque = 0;
                    RL.motorTorque = 0;
                    RR.motorTorque = 0;
                }
                // A negative speed means the car is rolling backwards, so pressing accelerate also
                // brakes until it stops.
                if (CurrentSpeed < 0)
                {
                    FL.brakeTorque = 100f;
                    FR.brakeTorque = 100f;
                    RL.brakeTorque = 100f;
                    RR.brakeTorque = 100f;
                }


            }
            //Break 
            else if (Input.GetMouseButtonUp(0) && AccTexture.HitTest(Input.mousePosition))
            {

                FL.motorTorque = 0;
                FR.motorTorque = 0;
                RL.motorTorque = 0;
                RR.motorTorque = 0;
                FL.brakeTorque = 10;
                FR.brakeTorque = 10;
                RL.brakeTorque = 10;
                RR.brakeTorque = 10;
            }

            // Break TEXTURE
            if (Input.GetMouseButton(0) && BrakeTexture.HitTest(Input.mousePosition))
            {
                // The mouse brake is 100, while the touch brake below is only 20.
                FL.brakeTorque = 100f;
                FR.brakeTorque = 100f;
                RL.brakeTorque = 100f;
                RR.brakeTorque = 100f;


            }//Brake stoped
            else if (Input.GetMouseButtonUp(0) && BrakeTexture.HitTest(Input.mousePosition))
            {
                // Releasing the brake button clears all brakes, including any set by Space or by
                // other buttons.
                FL.brakeTorque = 0;
                FR.brakeTorque = 0;
                RL.brakeTorque = 0;
                RR.brakeTorque = 0;
            }

        }


        FL.steerAngle = steerAngle;
        
        FR.steerAngle = steerAngle;
       
        FR_Transform.Rotate(0, 0, (FR.rpm / 60) * 360 * Time.deltaTime);
        FL_Transform.Rotate(0, 0, (FL.rpm / 60) * 360 * Time.deltaTime);
        RL_Transform.Rotate((RL.rpm / 60) * 360 * Time.deltaTime, 0, 0);
        RR_Transform.Rotate((RR.rpm / 60) * 360 * Time.deltaTime, 0, 0);
        
        FR_Transform.localEulerAngles = new Vector3(0, steerAngle, FR_Transform.localEulerAngles.z);
        FL_Transform.localEulerAngles = new Vector3(0, steerAngle, FL_Transform.localEulerAngles.z);

        

        //Ingame Buttons Control
        if (!GameOver && !LevelCompleted && !GamePaused && PlayerPrefs.GetString("StartButton")=="True")
        {

            //Check if buttons are pressed

            
            foreach (Touch touch in Input.touches)
            {
                

                //Pause Button
                if (touch.phase == TouchPhase.Began && PauseT.HitTest(touch.position) && !GameOver && !LevelCompleted)
                {
                   
                    // Also plays the click and writes the Pause flag, which OnGUI writes again
                    // once it opens the pause menu.
                    GamePaused = true;
                    audio.PlayOneShot(click);
                     PlayerPrefs.SetInt("Pause", 1);
                }

                //Reverse Car
                if (touch.phase == TouchPhase.Stationary && ReverseT.HitTest(touch.position) && !DisableButtons)
                {

                    // Touch handlers act only in the Stationary phase, so a frame in which the
                    // finger slides on the button (Moved) applies no torque; these use deltaTime,
                    // so the torque changes with frame rate.
                    if (CurrentSpeed > ReverseTopSpeed)
                    {
                        FL.motorTorque = -500f * Time.deltaTime;
                        FR.motorTorque = -500f * Time.deltaTime;
                        RL.motorTorque = -500f * Time.deltaTime;
                        RR.motorTorque = -500f * Time.deltaTime;
                        FL.brakeTorque = 0;
                        FR.brakeTorque = 0;
                        RL.brakeTorque = 0;
                        RR.brakeTorque = 0;
                    }
                    else
                    {
                        FL.motorTorque = 0;
                        FR.motorTorque = 0;
                        RL.motorTorque = 0;
                        RR.motorTorque = 0;
                    }
                    if (CurrentSpeed > 0)
                    {
                        FL.brakeTorque = 100f;
                        FR.brakeTorque = 100f;
                        RL.brakeTorque = 100f;
                        RR.brakeTorque = 100f;
                    }

                    
                }
                //Break 
                else if (touch.phase == TouchPhase.Ended && ReverseT.HitTest(touch.position))
                {
                    // Lifting the finger over the button cuts torque and leaves a light brake of
                    // 10.
                    FL.motorTorque = 0;
                    FR.motorTorque = 0;
                    RL.motorTorque = 0;
                    RR.motorTorque = 0;
                    FL.brakeTorque = 10;
                    FR.brakeTorque = 10;
                    RL.brakeTorque = 10;
                    RR.brakeTorque = 10;
                }


                // Acceleration TEXTURE
                //Acc
                if (touch.phase == TouchPhase.Stationary && AccTexture.HitTest(touch.position) && !DisableButtons)
                {

                    if (CurrentSpeed <= TopSpeed)
                    {
                        FL.motorTorque = 700 * Time.deltaTime;
                        FR.motorTorque = 700 * Time.deltaTime;
                        RL.motorTorque = 700*Time.deltaTime;
                        RR.motorTorque = 700 * Time.deltaTime;
                        FL.brakeTorque = 0;
                        FR.brakeTorque = 0;
                        RL.brakeTorque = 0;
                        RR.brakeTorque = 0;
                    }
                    else
                    {
                        FL.motorTorque = 0;
                        FR.motorTorque = 0;
                        RL.motorTorque = 0;
                        RR.motorTorque = 0;
                    }
                    if (CurrentSpeed < 0)
                    {
                        FL.brakeTorque = 100f;
                        FR.brakeTorque = 100f;
                        RL.brakeTorque = 100f;
                        RR.brakeTorque = 100f;
                    }

                    
                }
                //Break 
                else if (touch.phase == TouchPhase.Ended && AccTexture.HitTest(touch.position))
                {
                    FL.motorTorque = 0;
                    FR.motorTorque = 0;
                    RL.motorTorque = 0;
                    RR.motorTorque = 0;
                    FL.brakeTorque = 10;
                    FR.brakeTorque = 10;
                    RL.brakeTorque = 10;
                    RR.brakeTorque = 10;
                }

                // Break TEXTURE
                if (touch.phase == TouchPhase.Stationary && BrakeTexture.HitTest(touch.position))
                {
                    // Touch braking is gentler than the mouse brake of 100.
                    FL.brakeTorque = 20f;
                    FR.brakeTorque = 20f;
                    RL.brakeTorque = 20f;
                    RR.brakeTorque = 20f;
                }
                else if (touch.phase == TouchPhase.Ended && BrakeTexture.HitTest(touch.position))
                {
                    // Clears every brake, the same as releasing the mouse over the brake button.
                    FL.brakeTorque = 0;
                    FR.brakeTorque = 0;
                    RL.brakeTorque = 0;
                    RR.brakeTorque = 0;
                }
            }

            

        }


        if (WheelTouched)
        {
            //For touch devices when checking touches
            foreach (Touch touch in Input.touches)
            {
                // Only the finger that grabbed the wheel moves it; when that finger ends or is
                // cancelled, the wheel is released and starts returning to centre on the next
                // frame.
                if (touch.fingerId == touchId)
                {
                    touchPos = touch.position;
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        WheelTouched = false;
                    }
                }          
            }
            // The mouse updates the pointer only inside the wheel rect, with y flipped to GUI
            // space; outside it the last position is kept.
            if (Input.GetMouseButton(0))
            {
                if (SteerWheelRect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
                {
                    touchPos = Input.mousePosition;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                WheelTouched = false;
            }


            ///////////////////////////////////////////////

            float angle = Vector2.Angle(Vector2.up, touchPos - SteerWheelCenter);

            //Vertical Move Check
            if (Vector2.Distance(touchPos, SteerWheelCenter) > 20)
            {
                // Vector2.Angle is unsigned (0 to 180), so the side of the centre picks the
                // direction: moving from straight up (0) to the right (90) adds 90, and moving
                // from straight up to the left subtracts 90. Within 20 pixels of the centre,
                // frames add nothing but still update the stored angle.
                if (touchPos.x > SteerWheelCenter.x)
                {
                    SteerWheelAngle += (angle - SteerWheelTempAngle);
                }
                else
                {
                    // mins the angle to make sure the Left shift is true and the right rotation still works
                    SteerWheelAngle -= (angle - SteerWheelTempAngle);
                }
            }
            //Steering Wheel Clamps

            if (SteerWheelAngle > SteerMaxAngle)
            {
                // Clamped after every drag step, so the drawn wheel never turns past SteerMaxAngle
                // in either direction.
                SteerWheelAngle = SteerMaxAngle;
            }
            if (SteerWheelAngle < -SteerMaxAngle)
            {
                SteerWheelAngle = -SteerMaxAngle;
            }
            // Stored so the next frame adds only the further change.
            SteerWheelTempAngle = angle;
        }
            // Not touched 
        else
        {
            //For touch devices
            foreach (Touch touch in Input.touches)
            {
                // Only a touch that begins inside the wheel rect, with y flipped to GUI space,
                // grabs it; the starting angle is recorded so the first drag frame adds zero.
                if (touch.phase == TouchPhase.Began)
                {
                    // if the input is in the Wheel zone
                    if (SteerWheelRect.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    {
                        WheelTouched = true;
                        SteerWheelTempAngle = Vector2.Angle(Vector2.up, touch.position - SteerWheelCenter);
                        touchId = touch.fingerId;
                    }
                }          
            }
            // The mouse path stores no touchId; while dragging it reads Input.mousePosition
            // directly.
            if (Input.GetMouseButtonDown(0))
            {
                if (SteerWheelRect.Contains(new Vector3(Input.mousePosition.x,Screen.height - Input.mousePosition.y, 0)))
                {
                    WheelTouched = true;
                    Vector2 mousePos = Input.mousePosition;
                    SteerWheelTempAngle = Vector2.Angle(Vector2.up, mousePos - SteerWheelCenter);
                }
            }

            //Steering Wheel Return to Center
            //first we check if it's in the center
            if (!Mathf.Approximately(0.0f, SteerWheelAngle))
            {
            	// before we rotate to the middle we need to know how much we need to rotate
            	// the angle will be out solid without this and the value will be frame rate dependant.
                float step = WheelBackSpeed * Time.deltaTime;
				// the value will be ever increasing until it the speed makes it pass the center
                if (Mathf.Abs(step) > (Mathf.Abs(SteerWheelAngle)))
                {
                    // Snapping avoids overshoot: with a speed of 400 and a 0.02 second frame the
                    // step is 8, so an angle of 5 goes straight to 0. The return skips only the
                    // sign steps below, since nothing else follows in Update.
                    SteerWheelAngle = 0.0f;
                    return;
                }
				// this is to make sure we rotate in the correct way
                if (SteerWheelAngle > 0)
                {
                    SteerWheelAngle -= step;
                }
                else
                {
                    SteerWheelAngle += step;
                }
            }
        }

    }

    /// <summary>
    /// Called by name through Invoke from Update; OnGUI acts on GameOver, and StartButton "False"
    /// hides the HUD on the next Update.
    /// </summary>
    public void CallGameOver()
    {
        GameOver = true;
        PlayerPrefs.SetString("StartButton", "False");
    }

    //Collision check
    void OnCollisionEnter(Collision box)
    {

        // Any object not tagged Terrain or Road plays the crash sound, whatever the speed.
        if (box.gameObject.tag != "Terrain" && box.gameObject.tag != "Road" )
        {
            audio.PlayOneShot(CarCrash);

            // Uses the speed left by the last Update, which is negative when reversing, so a
            // backward hit costs no health. Each hit at 20 or more takes 20, so five such hits
            // take health from 100 to 0.
            if (CurrentSpeed >= 20f)
            {
                PlayerPrefs.SetInt("PlayerHealth", PlayerPrefs.GetInt("PlayerHealth") - 20);
                SmokeClone = Instantiate(Smoke, SmokePoint.transform.position, Quaternion.identity) as GameObject;
                // The smoke clone is destroyed after 2 seconds.
                Destroy(SmokeClone,2);
               
            }
           

        }



    }


    void OnGUI()
    {

        //Player Health Bar
        if (!GameOver && !GamePaused && PlayerPrefs.GetString("StartButton") == "True")
        {
            // The fill width scales with health: at 60 health on a 1920-wide screen it is
            // 0.25*1920*60/100 = 288 pixels. The background image is drawn after it, so it is
            // drawn on top.
            GUI.DrawTexture(new Rect(Screen.width * 0.176f, Screen.height * .06f, Screen.width * 0.25f * PlayerPrefs.GetInt("PlayerHealth") / 100, Screen.height * 0.065f), Collision_Bar);
            GUI.DrawTexture(new Rect(Screen.width * 0.07f, -(Screen.height * 0.02f), Screen.width * 0.4f, Screen.height * 0.22f), Background_Bar);
        }

        //Skin V2
        GUI.skin = skin;
        //If Games Pausedz
        if (GamePaused)
        {

            //Firescript script
            if (PauseBool)
            {
                // Runs once per pause because of PauseBool, which the resume button sets back to
                // true.
                PlayerPrefs.SetInt("Pause", 1);
                PauseBool = false;
                FireScript.paused = true;
                alarm.audio.mute = true;
            }

            // Written on every OnGUI call while paused, so Update keeps the HUD hidden.
            PlayerPrefs.SetString("StartButton", "False");

            audio.mute = true;
            // A timeScale of 0 stops physics and delayed Invoke calls, but OnGUI and Update keep
            // running, so the menu still responds.
            Time.timeScale = 0.0f;

            GUI.DrawTexture(new Rect(Screen.width * 0.16f, Screen.height * 0.1f, Screen.width * 0.65f, Screen.height * 0.8f), GPBG);
            GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * 0.25f, Screen.height * 0.08f), PauseText);
            
            // The menu buttons have empty text; their look comes from skin.customStyles by index.
            // Resume undoes every change made on pausing.
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.33f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[0]))
            {
                Time.timeScale = 1;
                PlayerPrefs.SetString("StartButton", "True");
                GamePaused = false;
                PauseBool = true;
                Buttons.SetActive(true);
                alarm.audio.mute = false;
                FireScript.paused = false;
                audio.mute = false;
                audio.PlayOneShot(back);
            }
            // Restarts by reloading the current scene, which runs Start again and resets health
            // and flags.
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.49f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[10]))
            {
                Time.timeScale = 1;
                GamePaused = false;
                audio.mute = false;
                audio.PlayOneShot(click);
                Application.LoadLevel(Application.loadedLevel);
            }
            // Loads the scene at build index 1.
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.65f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[9]))
            {
                Time.timeScale = 1;
                GamePaused = false;
                audio.mute = false;
                audio.PlayOneShot(click);
                Application.LoadLevel(1);
            }


        }

        //Game Oversz
        if (GameOver)
        {

            if (GameOverBool)
            {
                // Runs once per game over because GameOverBool is never set back in the shown
                // code; a reload gives a fresh instance.
                PlayerPrefs.SetInt("GameOver", 1);
                GameOverBool = false;
            }
           
            if (!FireScript.paused)
            {
                FireScript.paused = true;
            }

            audio.mute = true;
            Time.timeScale = 0.0f;
            GUI.DrawTexture(new Rect(Screen.width * .16f, Screen.height * 0.1f, Screen.width * 0.65f, Screen.height * 0.8f), GOBG);

            GUI.DrawTexture(new Rect(Screen.width * 0.38f, Screen.height * 0.2f, Screen.width*0.25f, Screen.height*0.08f), GameOverText);

            Buttons.SetActive(false);
            // Silences all audio globally; Start sets the volume again from the Sound preference
            // when a scene loads.
            AudioListener.volume = 0;
			if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.35f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[10]))
            {
                Time.timeScale = 1;
                GameOver = false;
                audio.mute = false;
                audio.PlayOneShot(click);
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.55f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[9]))
            {
                Time.timeScale = 1;
                GameOver = false;
                audio.mute = false;
                audio.PlayOneShot(click);
                Application.LoadLevel(1);
            }
        }



        //Level Completedzz
        if (PlayerPrefs.GetString("LevelComplete") == "True")
        {

            if (LevelClearBool)
            {
                PlayerPrefs.SetInt("LevelClear",1);
                LevelClearBool = false;
            }


            if (!FireScript.paused)
            {
                FireScript.paused = true;
            }

            audio.mute = true;
            Time.timeScale = 0.0f;
            GUI.DrawTexture(new Rect(Screen.width * 0.16f, Screen.height * 0.1f, Screen.width * 0.65f, Screen.height * 0.8f), LCBG);

            GUI.DrawTexture(new Rect(Screen.width * 0.38f, Screen.height * 0.2f, Screen.width * 0.25f, Screen.height * 0.08f), LevelClearText);

            // No next-level button on scene index 7; on any other scene it loads the following
            // build index.
            if (Application.loadedLevel != 7)
            {
                if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.33f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[11]))
                {
                    Time.timeScale = 1;
                    LevelCompleted = false;
                    audio.mute = false;
                    audio.PlayOneShot(click);
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.49f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[10]))
            {
                Time.timeScale = 1;
                LevelCompleted = false;
                audio.mute = false;
                audio.PlayOneShot(click);
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.65f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, skin.customStyles[9]))
            {
                Time.timeScale = 1;
                LevelCompleted = false;
                audio.mute = false;
                audio.PlayOneShot(click);
                Application.LoadLevel(1);
            }

        }

        // RotateAroundPivot changes GUI.matrix, so the matrix is saved here and restored after
        // drawing; without the restore, every later GUI call would be drawn rotated.
        Matrix4x4 pivotMatrix = GUI.matrix;
        GUIUtility.RotateAroundPivot(SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);


        // The wheel is drawn only while the HUD is shown, but its rotation is applied either way.
        if (!GameOver && !GamePaused && PlayerPrefs.GetString("StartButton") == "True")
        {
            GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);
        }

        GUI.matrix = pivotMatrix;
    }

    /// <summary>
    /// Marks the level clear, then sets the LevelComplete preference 7 seconds later in scaled
    /// time, so the delay does not advance while timeScale is 0.
    /// </summary>
    public void level_complete()
    {
        this.levelClear = true;

        Invoke("completeLevel", 7.0f);
    }

    private void completeLevel()
    {
        PlayerPrefs.SetString("LevelComplete", "True");
    }

    /// <summary>
    /// Called every frame from Update while health is zero or less; only brakes are set, so
    /// handlers later in the same frame can still change the torque.
    /// </summary>
    public void Breakfunction()
    {
        FL.brakeTorque = 100f;
        FR.brakeTorque = 100f;
        RL.brakeTorque = 100f;
        RR.brakeTorque = 100f;
    }
}
