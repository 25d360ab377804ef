// The start: does the Unity player's part for the first level (scene 2, ArmyPickingScript). It builds
// the scene as the editor holds it (only the objects the scripts dereference; art and sounds are
// blank placeholders), plays it frame by frame as a player would, and does the physics' part: the
// wheels' torques move the jeep along the route, their rpm follows, and the glow points send
// OnTriggerStay. Prints what the game logs, then the outcome and what the GUI drew on the last frame.
using System;
using UnityEngine;

static class Program
{
	const float Step = 1f / 60f, TriggerRadius = 8;
	static readonly Vector3[] route =
	{
		new Vector3(0, 0, 0), new Vector3(0, 0, 60), new Vector3(0, 0, 110), new Vector3(40, 0, 150),
		new Vector3(100, 0, 170), new Vector3(160, 0, 190), new Vector3(200, 0, 230), new Vector3(200, 0, 280)
	};
	static GameObject jeep, glow1, glow2, soldier2;
	static WheelCollider[] wheels = new WheelCollider[4];
	static int next = 1;
	static float speed;
	/// <summary>The middle of the accelerate button, in screen coordinates (y up).</summary>
	static readonly Vector2 acc = new Vector2(915, 95);

	static int Main()
	{
		Host.Reset();
		Host.levels[2] = BuildLevel;
		Application.LoadLevel(2);
		Play("the typing intro", () => false, 0.5f);
		Host.Key(KeyCode.Escape, true);
		Play("press Escape to skip the intro", () => false, Step);
		Host.Key(KeyCode.Escape, false);
		Play("wait", () => false, 0.5f);
		// The key button's rect in ArmyPickingScript.OnGUI at 1000 by 600 is x 125, y 395, 150 by 84.
		Host.Click(200, 437);
		bool done = Play("click the ignition key", () => PlayerPrefs.GetString("CanControls") == "True", 3)
			&& Drive(glow1)
			&& Play("stay in glow point 1 for 3 s", () => !glow1.activeInHierarchy, 10)
			&& Play("wait while the soldier walks to the bus", () => soldier2.activeInHierarchy, 30)
			&& Drive(glow2)
			&& Play("stay in glow point 2 for 3 s; the helicopter flies off", () => PlayerPrefs.GetString("LevelComplete") == "True", 15);
		Play("look at the menu", () => false, 1);

		Console.WriteLine("Outcome:");
		foreach (string key in new[] { "LevelComplete", "Level1Cleared" })
			Console.WriteLine("  {0} = {1}", key, PlayerPrefs.GetString(key));
		foreach (string key in new[] { "PlayerHealth", "LevelsPlayed" })
			Console.WriteLine("  {0} = {1}", key, PlayerPrefs.GetInt(key));
		Console.WriteLine("GUI on the last frame:");
		foreach (GUI.Drawn d in Host.Drawn)
			Console.WriteLine("  " + d);
		return done ? 0 : 1;
	}

	/// <summary>Holds the accelerate button until the jeep is in the glow point's trigger, then lets go.</summary>
	static bool Drive(GameObject glow)
	{
		Host.Mouse(0, true, acc);
		bool reached = Play("hold accelerate and drive to " + glow.name, () => Inside(glow), 60);
		Host.Mouse(0, false, acc);
		return reached;
	}

	/// <summary>Plays frames until done or for seconds at most; says so when it gave up.</summary>
	static bool Play(string what, Func<bool> done, float seconds)
	{
		Console.WriteLine("[{0,5:F1} s] {1}", Time.time, what);
		for (float t = 0; t < seconds - 1e-4f; t += Step)
		{
			if (done()) return true;
			Frame();
		}
		if (done()) return true;
		if (seconds > 1) Console.WriteLine("[{0,5:F1} s] not done after {1} s: {2}", Time.time, seconds, what);
		return false;
	}

	static bool Inside(GameObject glow)
	{
		return glow.activeInHierarchy && Vector3.Distance(jeep.transform.position, glow.transform.position) < TriggerRadius;
	}

	/// <summary>
	/// One frame: first the physics' part (motor torque speeds the jeep up, brake torque slows it,
	/// it follows the route, the wheels' rpm follows its speed, the triggers it is in send
	/// OnTriggerStay), then the engine's.
	/// </summary>
	static void Frame()
	{
		float dt = Step * Time.timeScale, motor = 0, brake = 0;
		foreach (WheelCollider w in wheels)
		{
			motor += w.motorTorque;
			brake += w.brakeTorque;
		}
		if (brake > 0) speed = Math.Max(0, speed - brake * 0.1f * dt);
		else if (motor > 0) speed += motor * 0.1f * dt;
		else speed = Math.Max(0, speed - 0.5f * dt);
		for (float left = speed * dt; left > 0 && next < route.Length; )
		{
			float d = Vector3.Distance(jeep.transform.position, route[next]);
			jeep.transform.position = Vector3.MoveTowards(jeep.transform.position, route[next], left);
			left -= d;
			if (left >= 0) next++;
			if (next < route.Length) jeep.transform.LookAt(route[next]);
		}
		foreach (WheelCollider w in wheels)
			w.rpm = speed * 60 / (2 * (float)Math.PI * w.radius);
		foreach (GameObject glow in new[] { glow1, glow2 })
			if (Inside(glow)) jeep.SendMessage("OnTriggerStay", glow.GetComponent<Collider>());
		Host.Frame(Step);
	}

	static void BuildLevel()
	{
		GUISkin skin = new GUISkin { name = "GameSkin", customStyles = new GUIStyle[26] };
		for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = new GUIStyle();
		skin.customStyles[0].name = "Resume";
		skin.customStyles[9].name = "Menu";
		skin.customStyles[10].name = "Restart";
		skin.customStyles[11].name = "Next";
		skin.customStyles[20].name = "Key";
		skin.customStyles[21].name = "Distance";
		skin.customStyles[25].name = "Skip";

		// The ad objects: InitializeSDK stores the ids before AdCallerScript requests its ads.
		InitializeSDK sdk = new GameObject("InitializeSDK").AddComponent<InitializeSDK>();
		sdk.HeyzapID = "heyzap-id";
		sdk.AdmobInter = "admob-interstitial-id";
		sdk.AdmobBanner = "admob-banner-id";
		sdk.UnityID = "unity-ads-id";
		GameObject db = new GameObject("DB");
		DB codes = db.AddComponent<DB>();
		codes.DefaultLoad = 1;
		codes.DefaultPause = 2;
		codes.DefaultGameOver = 2;
		codes.DefaultLevelClear = 3;
		codes.DefaultReward = 6;
		db.AddComponent<AdCallerScript>();
		new GameObject("GAv3").AddComponent<GoogleAnalyticsV3>();

		// The jeep: its scripts, sound, body and wheels.
		jeep = new GameObject("ArmyJeep");
		jeep.AddComponent<AudioSource>();
		jeep.AddComponent<Rigidbody>();
		CanControlScript car = jeep.AddComponent<CanControlScript>();
		ArmyPickingScript level = jeep.AddComponent<ArmyPickingScript>();
		Transform[] meshes = new Transform[4];
		string[] names = { "FL", "FR", "RL", "RR" };
		for (int i = 0; i < 4; i++)
		{
			wheels[i] = Child(jeep, names[i] + "_Collider").AddComponent<WheelCollider>();
			meshes[i] = Child(jeep, names[i] + "_Wheel").transform;
		}
		car.FL = wheels[0]; car.FR = wheels[1]; car.RL = wheels[2]; car.RR = wheels[3];
		car.FL_Transform = meshes[0]; car.FR_Transform = meshes[1]; car.RL_Transform = meshes[2]; car.RR_Transform = meshes[3];
		car.skin = skin;
		car.steeringWheelTexture = new Texture2D { name = "SteeringWheel" };
		car.LevelClearText = new Texture { name = "LevelClearText" };
		car.Buttons = new GameObject("Buttons");
		Button(car.Buttons, "Acc", new Rect(860, 40, 110, 110));
		Button(car.Buttons, "Brake", new Rect(730, 40, 110, 110));
		Button(car.Buttons, "Reverse", new Rect(730, 170, 110, 60));
		Button(car.Buttons, "Pause", new Rect(930, 530, 50, 50));

		// The navigation arrow rides above the jeep and points along the waypoints.
		car.Navigator = Child(jeep, "Navigator");
		car.Navigator.transform.localPosition = new Vector3(0, 3, 0);
		ArrowDirection arrow = car.Navigator.AddComponent<ArrowDirection>();
		glow1 = Point("GlowPoint1", route[1]);
		glow1.tag = "Majic";
		glow1.AddComponent<Collider>();
		glow2 = Point("GlowPoint2", route[7]);
		glow2.tag = "Majic1";
		glow2.AddComponent<Collider>();
		arrow.target = glow1.transform;
		// The first level has two targets: the later ones are the last glow point.
		arrow.target1 = arrow.target2 = arrow.target3 = glow2.transform;
		arrow.Cube1 = Point("Cube1", route[2]).transform;
		arrow.Cube2 = Point("Cube2", route[3]).transform;
		arrow.Cube3 = Point("Cube3", route[4]).transform;
		arrow.Cube4 = Point("Cube4", route[5]).transform;
		arrow.Cube5 = Point("Cube5", route[6]).transform;
		arrow.rotationSpeed = 2;
		arrow.ArrowSkin = skin;
		arrow.ArmyCar = jeep;

		level.CanControls = car;
		level.ArmyJeep = jeep;
		level.Army_Jeep = Child(jeep, "Army_Jeep");
		level.ArmyPickingSkin = skin;
		level.GlowPickSound = new AudioClip { name = "GlowPick" };
		level.GlowPoint1 = glow1;
		level.GlowPoint2 = glow2;
		level.MainCamera = Cam("Main Camera");
		level.MainCamera.tag = "MainCamera";
		level.CameraShakeScript = level.MainCamera.AddComponent<CameraShake>();
		level.ArmyJeepCamera = Cam("ArmyJeepCamera");
		level.ArmyManCamera = Cam("ArmyManCamera");
		level.HeliAnimationCamera = Cam("HeliAnimationCamera");
		level.ArmyMan1 = Soldier("ArmyMan1", new Vector3(8, 0, 60));
		level.ArmyMan2 = soldier2 = Soldier("ArmyMan2", new Vector3(8, 0, 95));
		level.ArmyManJeep1 = Soldier("ArmyManJeep1", Vector3.zero);
		level.BusEndPoint = Point("BusEndPoint", new Vector3(8, 0, 95));
		// The mines lie more than 70 units from the route, so the danger sign never shows.
		level.HitPoint = Point("HitPoint", new Vector3(-120, 0, 150));
		level.HitPoint1 = Point("HitPoint1", new Vector3(300, 0, 80));
		GameObject heli = Point("Helicopter", new Vector3(210, 0, 290));
		level.HeliTranslateScript = heli.AddComponent<Helitranslate1>();
		level.Heliwingsrotate = Child(heli, "Rotor").AddComponent<HeliWingsRotate>();
		level.AutoTyping = new GameObject("AutoTyping");
		level.Ignition_Sound = new GameObject("Ignition_Sound");
	}

	static GameObject Point(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static void Button(GameObject buttons, string name, Rect inset)
	{
		Child(buttons, name).AddComponent<GUITexture>().pixelInset = inset;
	}

	static GameObject Cam(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Camera>();
		return go;
	}

	static GameObject Soldier(string name, Vector3 position)
	{
		GameObject go = Point(name, position);
		go.AddComponent<Animation>();
		return go;
	}
}
