using UnityEngine;
using Xunit;

/// <summary>VehicleControlScript on the jeep, on a 1000 by 600 screen.</summary>
public class VehicleControlScriptTests : SceneTest
{
	// The touch buttons' centres (screen, y up).
	static readonly Vector2 Acc = new Vector2(900, 125), Brake = new Vector2(750, 100), Gear = new Vector2(875, 430),
		ResetVeh = new Vector2(525, 525), PauseT = new Vector2(975, 570);

	/// <summary>The jeep with its Rigidbody, AudioSource, wheels and touch buttons (100 by 60 GUITextures).</summary>
	public static VehicleControlScript VehicleJeep()
	{
		VehicleControlScript v = ((GameObject)Fresh(typeof(GameObject), "ArmyJeep")).AddComponent<VehicleControlScript>();
		v.Buttons = new GameObject("Buttons");
		v.Buttons1 = new GameObject("Buttons1");
		string[] names = { "Acc", "Brake", "Background_Gare", "ResetVeh", "Pause", "Reverse", "left", "right" };
		Vector2[] at = { Acc, Brake, Gear, ResetVeh, PauseT, Vector2.zero, Vector2.zero, Vector2.zero };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject b = new GameObject(names[i]);
			b.transform.parent = (i < 6 ? v.Buttons : v.Buttons1).transform;
			b.AddComponent<GUITexture>().pixelInset = new Rect(at[i].x - 50, at[i].y - 30, 100, 60);
		}
		return Fill(v);
	}

	/// <summary>One frame with a mouse press (held unless Ended) or a touch.</summary>
	static void Press(bool touch, Vector2 at, TouchPhase phase)
	{
		if (touch) Host.Touches(new Touch(0, at, phase));
		else Host.Mouse(0, phase != TouchPhase.Ended, at);
		Host.Frame();
	}

	static void Key(KeyCode key, bool held)
	{
		Host.Key(key, held);
		Host.Frame();
	}

	internal static bool Drew(string what) { return Host.Drawn.Exists(d => d.what == what); }
	static float Bar(bool fuel) { return Host.Drawn.Find(d => d.what == "health-bar" && d.rect.x > 500 == fuel).rect.height; }
	static void Wheels(VehicleControlScript v, float? motor, float? brake)
	{
		foreach (WheelCollider w in new[] { v.FL, v.FR, v.RL, v.RR })
		{
			Assert.Equal(motor ?? w.motorTorque, w.motorTorque, 3);
			Assert.Equal(brake ?? w.brakeTorque, w.brakeTorque, 3);
		}
	}

	[Theory]
	[InlineData(false, false, 100, 16f)] // mouse: 800 * fixedDeltaTime
	[InlineData(false, false, 400, 0f)] // speed 72 over TopSpeed 70
	[InlineData(false, true, 0, -10f)] // reverse gear: -500 * fixedDeltaTime
	[InlineData(false, true, -200, 0f)] // speed -36 under ReverseTopSpeed -30
	[InlineData(true, false, 100, 500f / 60)] // touch: 500 * deltaTime
	[InlineData(true, false, 400, 0f)]
	[InlineData(true, true, 0, -500f / 60)]
	[InlineData(true, true, -200, 0f)]
	public void AcceleratorDrivesTheFourWheelsUpToTheSpeedCuts(bool touch, bool reverse, float rpm, float torque)
	{
		VehicleControlScript v = VehicleJeep();
		Host.Frame();
		if (reverse)
		{
			Press(touch, Gear, TouchPhase.Began);
			Press(touch, Gear, TouchPhase.Ended);
		}
		Press(touch, Acc, TouchPhase.Stationary);
		Assert.NotEqual(0f, v.RR.motorTorque);
		v.FL.rpm = rpm;
		Press(touch, Acc, TouchPhase.Stationary);
		Wheels(v, torque, null);
	}

	[Fact]
	public void HudDrawsSpeedTimeHealthFuelAndStars()
	{
		PlayerPrefs.SetFloat("Stars", 2);
		PlayerPrefs.SetFloat("ArmyJeepHealth", 80);
		PlayerPrefs.SetFloat("RemTime", 42);
		VehicleControlScript v = VehicleJeep();
		v.FL.rpm = 100;
		Host.Frame();
		Assert.True(Drew("18")); // 6 * 0.5 * 100 * 60 / 1000
		Assert.True(Drew("42"));
		Assert.True(Drew("2")); // the stored count
		Assert.Equal(2, Host.Drawn.FindAll(d => d.what == "Star").Count);
		Assert.Equal(220f, Bar(false), 3); // 0.55 * 600 * 80 / 120
		Assert.Equal(210f, Bar(true), 3); // 0.7 * 600 * 500 / 1000
		v.FR.rpm = -1400; // reversing burns fuel too: 1400 * 1 s / (2 * 70)
		Host.Play(1);
		Assert.Equal(205.8f, Bar(true), 3); // 0.7 * 600 * 490 / 1000
	}

	[Fact]
	public void ArrowKeysBrakeResetAndSteeringWheelDriveTheJeep()
	{
		VehicleControlScript v = VehicleJeep();
		v.transform.position = new Vector3(20, 0, 0);
		Host.Frame();
		v.FL.rpm = 400;
		Key(KeyCode.UpArrow, true);
		Wheels(v, 0, null); // over TopSpeed
		Key(KeyCode.UpArrow, false);
		v.FL.rpm = 0;
		Key(KeyCode.UpArrow, true);
		Wheels(v, 800f / 60, null);
		Key(KeyCode.DownArrow, true);
		Wheels(v, null, 100);
		Key(KeyCode.DownArrow, false);
		Key(KeyCode.UpArrow, false);
		Key(KeyCode.UpArrow, true);
		Wheels(v, 800f / 60, 0); // the up arrow lets go of the brake
		Host.Axis("Horizontal", -1);
		Key(KeyCode.LeftArrow, true);
		Assert.Equal(-700f / 60, v.FL.steerAngle, 3);
		Host.Key(KeyCode.LeftArrow, false);

		Press(false, Brake, TouchPhase.Stationary);
		Wheels(v, null, 100);
		Press(false, Brake, TouchPhase.Ended);
		Wheels(v, null, 0);
		Press(true, Brake, TouchPhase.Stationary);
		Wheels(v, null, 50);
		Press(true, ResetVeh, TouchPhase.Began);
		Assert.Equal(15f, v.transform.position.x, 3);

		// The wheel (centre 145, 145 on screen) grabbed at its top, turned right a quarter, let go.
		Press(false, new Vector2(145, 250), TouchPhase.Began);
		Press(false, new Vector2(250, 145), TouchPhase.Stationary);
		Host.Frame();
		Assert.Equal(9f, v.FR.steerAngle, 3); // 90 degrees / 10
		Press(false, new Vector2(250, 145), TouchPhase.Ended);
		Host.Play(0.5f);
		Assert.Equal(0f, v.FR.steerAngle);
	}

	/// <summary>With a mission script on the jeep, which owns health and the fuel clock: a second later the HUD still shows the refill.</summary>
	[Theory]
	[InlineData("style15", "ArmyJeepHealth", 10, 50, 3)] // three hits of 30
	[InlineData("style17", null, 0, 100, 3)] // fuel
	[InlineData("style19", "RemTime", 5, 50, 3)]
	[InlineData("style15", "ArmyJeepHealth", 10, 50, 0.9f)]
	[InlineData("style17", null, 0, 100, 0.9f)]
	[InlineData("style19", "RemTime", 5, 50, 0.9f)]
	public void EachRefillTakesOneStarAndIsRefusedUnderOne(string button, string key, float low, float gain, float stars)
	{
		PlayerPrefs.SetFloat("Stars", stars);
		VehicleControlScript v = VehicleJeep();
		Fill(v.gameObject.AddComponent<ArtilaryPickngScript>()).ObjFuelTime = new[] { key == "RemTime" ? low + 6 : 100 };
		Host.Frame();
		for (int i = 0; key == "ArmyJeepHealth" && i < 3; i++)
			v.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall"), new Vector3(0, 0, 80)));
		v.FR.rpm = key == null ? 14000 : 0;
		Host.Play(5); // 14000 * 5 s / (2 * 70): all 500 fuel
		v.FR.rpm = 0;
		Vector2 at = Host.Drawn.Find(d => d.what == button).rect.center;
		Host.Click(at.x, at.y);
		Host.Frame();
		Host.Play(1);
		float shown = key == null ? Bar(true) / 0.42f : key == "ArmyJeepHealth" ? Bar(false) / 2.75f
			: float.Parse(Host.Drawn.Find(d => d.kind == "Label" && d.rect.x == 450).what) + 1; // the time label, a second on
		Assert.Equal(low + (stars >= 1 ? gain : 0), shown, 1);
		Assert.Equal(stars >= 1 ? stars - 1 : stars, PlayerPrefs.GetFloat("Stars"));
		Assert.Equal(stars < 1, Drew(button));
	}

	[Theory]
	[InlineData("Escape", "PAUSE,,@", 225, 4, 1)] // Resume
	[InlineData("mouse", "PAUSE,,@", 333, 4, 2)] // Restart
	[InlineData("touch", "PAUSE,,@", 441, 1, 1)] // Menu
	[InlineData("GameOver", "GAME OVER@", 243, 4, 2)] // Restart
	[InlineData("GameOver", "GAME OVER@", 393, 1, 1)] // Menu
	[InlineData("LevelCompleted", "LEVELS.@", 225, 5, 1)] // Next
	[InlineData("LevelCompleted", "LEVELS.@", 333, 4, 2)] // Restart
	[InlineData("LevelCompleted", "LEVELS.@", 441, 1, 1)] // Menu
	[InlineData("LevelCompleted", "LEVELS.@", 225, 1, 1, 10)] // Next, after the last level: the menu
	public void MenusStopTimeAndTheirButtonsResumeRestartLeaveOrGoOn(string open, string title, float y, int level, int builds, int from = 4)
	{
		int built = 0;
		Host.levels[from] = () => { built++; VehicleJeep(); };
		Application.LoadLevel(from);
		Host.Frame();
		bool pause = title == "PAUSE,,@";
		if (open == "Escape") Host.Key(KeyCode.Escape, true);
		if (open == "mouse") Host.Mouse(0, true, PauseT);
		if (open == "touch") Host.Touches(new Touch(0, PauseT, TouchPhase.Began));
		// An end flag is set on two frames, as a mission's MissionFailed, invoked anew each frame,
		// does: on the first, the ad flag SetInt("GameOver", 1) takes the key from the string.
		for (int i = 0; i < 2; i++)
		{
			if (!pause) PlayerPrefs.SetString(open, "True");
			Host.Frame();
			Host.Key(KeyCode.Escape, false);
			Host.Mouse(0, false, Vector2.zero);
		}
		Assert.True(Drew(title));
		Assert.False(Drew("health-bar"));
		Assert.Equal(0f, Time.timeScale);
		if (pause)
		{
			Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
			PlayerPrefs.SetInt("Pause", 0); // the ad caller serves it and lowers it
			Host.Frame();
			Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		}
		Host.Click(500, y);
		Host.Frame();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(level, Application.loadedLevel);
		Assert.Equal(builds, built);
		Assert.Equal(level == from, Drew("health-bar"));
	}
}
