/*
 * Exercises CanControlScript's touch, mouse and keyboard input, crash damage, pause menu,
 * game-over menu and level-complete menu on a jeep that Car sets up for a given scene. Car places
 * the four button GUITextures side by side at known screen rectangles. It also records every level
 * load into loads through Host.levels, so menu buttons are checked by the scene index they
 * request. Time moves in 0.02 s frames. Results are read from wheel torques, PlayerPrefs,
 * Time.timeScale and the drawn textures.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CanControlScriptTests : SceneTest
{
	const float Step = 0.02f;
	/// <summary>
	/// Scene indexes passed to Application.LoadLevel after Car ran, in order. An empty list means
	/// nothing was loaded.
	/// </summary>
	readonly List<int> loads = new List<int>();

	/// <summary>The car of a level, controls handed over; the buttons Acc, Reverse, Brake, Pause sit at x 500, 600, 700, 800 (100 wide, screen y 0-100).</summary>
	CanControlScript Car(int level = 3)
	{
		Application.LoadLevel(level);
		// Copies i into n so each closure records its own index and not the loop's final value.
		for (int i = 0; i < 9; i++) { int n = i; Host.levels[i] = () => loads.Add(n); }
		PlayerPrefs.SetString("StartButton", "True");
		CanControlScript car = Jeep();
		car.ReverseTopSpeed = -20;
		string[] names = { "Acc", "Reverse", "Brake", "Pause" };
		for (int i = 0; i < 4; i++)
			car.Buttons.transform.FindChild(names[i]).GetComponent<GUITexture>().pixelInset = new Rect(500 + 100 * i, 0, 100, 100);
		Host.Frame(Step);
		return car;
	}

	/// <summary>
	/// Returns the centre of a button: x is 550 plus 100 per index, y is 50. For example, Brake is
	/// at index 2, so it sits at (750, 50).
	/// </summary>
	static Vector2 At(string button) { return new Vector2(550 + 100 * System.Array.IndexOf(new[] { "Acc", "Reverse", "Brake", "Pause" }, button), 50); }

	static bool Shows(string texture) { return Host.Drawn.Exists(d => d.what == texture); }

	/// <summary>Speed is 0.18 * rpm, rounded: 416 rpm is 75 (drives), 420 is 76 (over the top speed).</summary>
	[Theory]
	[InlineData("mouse", "Acc", 416f, 14f, 0f)]
	[InlineData("mouse", "Acc", 420f, 0f, 0f)]
	[InlineData("touch", "Acc", 100f, 14f, 0f)]
	[InlineData("mouse", "Reverse", 0f, -10f, 0f)]
	[InlineData("mouse", "Brake", 100f, 0f, 100f)]
	[InlineData("touch", "Brake", 100f, 0f, 20f)]
	[InlineData("key", "UpArrow", 0f, 20f, 0f)]
	public void ButtonsAndArrowKeysSetTheWheelTorques(string how, string button, float rpm, float motor, float brake)
	{
		CanControlScript car = Car();
		car.FL.rpm = rpm;
		if (how == "mouse") Host.Mouse(0, true, At(button));
		if (how == "touch") Host.Touches(new Touch(0, At(button), TouchPhase.Stationary));
		if (how == "key")
		{
			// braked by the space bar first: the up arrow lets go of the brake
			Host.Key(KeyCode.Space, true);
			Host.Frame(Step);
			Assert.Equal(100f, car.FL.brakeTorque);
			Host.Key(KeyCode.Space, false);
			Host.Key(KeyCode.UpArrow, true);
		}
		Host.Frame(Step);
		// Motor torque is checked on a front and a rear wheel, so both axles must receive it.
		Assert.Equal(motor, car.FL.motorTorque, 3);
		Assert.Equal(motor, car.RR.motorTorque, 3);
		Assert.Equal(brake, car.FL.brakeTorque, 3);
	}

	/// <summary>A drag from the wheel's top (145, 245) to its right (245, 145) turns it 90 degrees: the front wheels steer 90 / 20.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SteeringWheelDragTurnsTheFrontWheelsAndSpringsBack(bool touch)
	{
		CanControlScript car = Car();
		Vector2 top = new Vector2(145, 245), right = new Vector2(245, 145);
		if (touch) Host.Touches(new Touch(0, top, TouchPhase.Began)); else Host.Mouse(0, true, top);
		Host.Frame(Step);
		for (int i = 0; i < 2; i++)
		{
			if (touch) Host.Touches(new Touch(0, right, TouchPhase.Moved)); else Host.Mouse(0, true, right);
			Host.Frame(Step);
		}
		Assert.Equal(4.5f, car.FL.steerAngle, 3);
		Assert.Equal(4.5f, car.FR.steerAngle, 3);

		if (touch) Host.Touches(new Touch(0, right, TouchPhase.Ended)); else Host.Mouse(0, false, right);
		// 0.3 s after the drag ends, the wheel has sprung back to zero.
		Host.Play(0.3f, Step);
		Assert.Equal(0f, car.FL.steerAngle);

		// The Horizontal axis at full right steers 10 degrees, apart from the drag path.
		Host.Axis("Horizontal", 1);
		Host.Frame(Step);
		Assert.Equal(10f, car.FL.steerAngle, 3);
	}

	/// <summary>Speed 0.18 * rpm, rounded: 111 rpm is 20, 105 is 19.</summary>
	[Theory]
	[InlineData("Wall", 111f, 80)]
	[InlineData("Wall", 105f, 100)]
	[InlineData("Terrain", 200f, 100)]
	[InlineData("Road", 200f, 100)]
	public void CrashAtTwentyOrMoreCostsTwentyHealthAndSmokes(string tag, float rpm, int health)
	{
		CanControlScript car = Car();
		car.FL.rpm = rpm;
		Host.Frame(Step);
		GameObject other = new GameObject("Other") { tag = tag };
		car.gameObject.SendMessage("OnCollisionEnter", new Collision(other, Vector3.zero));
		Assert.Equal(health, PlayerPrefs.GetInt("PlayerHealth"));
		// Smoke exists only when health dropped, and it is gone 2.1 s later.
		Assert.Equal(health < 100, GameObject.Find("Smoke(Clone)") != null);
		Host.Play(2.1f, Step);
		Assert.Null(GameObject.Find("Smoke(Clone)"));
	}

	[Fact]
	public void GameOverMenuShowsThreeSecondsAfterTheFifthCrash()
	{
		CanControlScript car = Car();
		car.FL.rpm = 200;
		Host.Frame(Step);
		for (int i = 0; i < 5; i++)
			car.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall"), Vector3.zero));
		Host.Play(2.9f, Step);
		Assert.False(Shows("GameOverText"));
		// Until the menu shows, the brakes are held at 100.
		Assert.Equal(100f, car.FL.brakeTorque);
		Host.Play(0.2f, Step);
		Assert.True(Shows("GameOverText"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		// GUI point (470, 360) is the game-over menu button, and clicking it must load scene 1.
		Host.Click(470, 360);
		Host.Frame(Step);
		Assert.Equal(new[] { 1 }, loads);
	}

	/// <summary>Resume at GUI y 230, Restart at 320, Menu at 420. A stale "Pause" flag of the last run is reset at Start. The fire and the alarm are muted while paused.</summary>
	[Theory]
	[InlineData("key", 230f, -1)]
	[InlineData("mouse", 320f, 3)]
	[InlineData("touch", 420f, 1)]
	public void PauseStopsTimeRaisesTheAdFlagOnceAndItsButtonsWork(string how, float buttonY, int level)
	{
		PlayerPrefs.SetInt("Pause", 1);
		CanControlScript car = Car();
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		GameObject fire = new GameObject("Fire");
		fire.AddComponent<AudioSource>();
		fire.AddComponent<FireScript>();

		if (how == "key") Host.Key(KeyCode.Escape, true);
		if (how == "mouse") Host.Mouse(0, true, At("Pause"));
		if (how == "touch") Host.Touches(new Touch(0, At("Pause"), TouchPhase.Began));
		Host.Frame(Step);
		Host.Key(KeyCode.Escape, false);
		Host.Mouse(0, false, At("Pause"));
		Assert.True(Shows("PauseText"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		// Clearing the flag by hand and playing 0.1 s proves it is raised only once while paused.
		PlayerPrefs.SetInt("Pause", 0);
		Host.Play(0.1f, Step);
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		Assert.False(car.Buttons.activeInHierarchy);
		Assert.True(fire.audio.mute && car.alarm.audio.mute);

		Host.Click(470, buttonY);
		Host.Frame(Step);
		Assert.Equal(1f, Time.timeScale);
		// A level of -1 marks the Resume row. Nothing loads, and after one more frame the HUD and
		// sounds are back.
		if (level < 0)
		{
			Host.Frame(Step);
			Assert.False(Shows("PauseText"));
			Assert.True(car.Buttons.activeInHierarchy);
			Assert.False(fire.audio.mute || car.alarm.audio.mute);
		}
		else Assert.Equal(new[] { level }, loads);
	}

	/// <summary>Next at GUI y 230, Restart at 320, Menu at 420; scene 7 has no Next.</summary>
	[Theory]
	[InlineData(3, 230f, 4)]
	[InlineData(7, 230f, -1)]
	[InlineData(3, 320f, 3)]
	[InlineData(3, 420f, 1)]
	public void LevelCompleteMenuShowsSevenSecondsAfterLevelComplete(int level, float buttonY, int loaded)
	{
		CanControlScript car = Car(level);
		car.gameObject.SendMessage("level_complete");
		// At 6.9 s after level_complete nothing shows yet. By 7.1 s the clear text and the
		// LevelClear flag are there.
		Host.Play(6.9f, Step);
		Assert.False(Shows("LevelClearText"));
		Host.Play(0.2f, Step);
		Assert.True(Shows("LevelClearText"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
		Host.Click(470, buttonY);
		Host.Frame(Step);
		// In scene 7, clicking where Next would be loads nothing.
		Assert.Equal(loaded < 0 ? new int[0] : new[] { loaded }, loads);
	}
}
