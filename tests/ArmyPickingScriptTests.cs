/*
 * Plays ArmyPickingScript, ArmyPickingScript1 and ArmyPickingScript2 from the typing intro to
 * either level complete or a mine blast. Build injects the camera, controls and CameraShake by
 * reflection and gives each glow point a collider. It tags GlowPoint1 Majic and every later one
 * Majic plus its index less one. Both mines and the bus end points are placed out of the way, so
 * only a test's own moves trigger anything. Time advances through Run in 1/16 s steps, so every
 * wait in the asserts is a whole number of frames.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>ArmyPickingScript, ArmyPickingScript1 and ArmyPickingScript2, each on the jeep with CanControlScript.</summary>
public class ArmyPickingScriptTests : SceneTest
{
	const float Step = 1f / 16f; // exact in binary, so trigger times add up to whole seconds
	GameObject jeep, cam;
	MonoBehaviour level;
	CanControlScript car;

	GameObject G(string field) { return (GameObject)level.GetType().GetField(field).GetValue(level); }
	static void Run(float seconds) { Host.Play(seconds, Step); }

	void Build(Type script)
	{
		car = Jeep();
		jeep = car.gameObject;
		cam = new GameObject("MainCamera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		level = (MonoBehaviour)Add(jeep, script);
		// The CameraShake component is added to the camera while the tuple array is built, before
		// Fill runs. Every script must declare all four fields, or GetField returns null and
		// SetValue throws.
		foreach (var f in new (string name, object value)[] { ("CanControls", car), ("ArmyJeep", jeep), ("MainCamera", cam), ("CameraShakeScript", cam.AddComponent<CameraShake>()) })
			script.GetField(f.name).SetValue(level, f.value);
		Fill(level);
		// The two mines sit 500 units off along different axes, so the jeep at the origin stays
		// far from both until a test moves it.
		G("HitPoint").transform.position = new Vector3(500, 0, 0);
		G("HitPoint1").transform.position = new Vector3(0, 0, -500);
		G("BusEndPoint").transform.position = new Vector3(0, 0, 30);
		if (script == typeof(ArmyPickingScript1)) G("BusEndPoint1").transform.position = new Vector3(0, 0, 30);
		// The loop stops at the first missing GlowPoint field, so two-point levels get two glow
		// points and ArmyPickingScript2 gets four.
		for (int i = 1; i <= 4 && script.GetField("GlowPoint" + i) != null; i++)
		{
			G("GlowPoint" + i).tag = i == 1 ? "Majic" : "Majic" + (i - 1);
			G("GlowPoint" + i).AddComponent<Collider>();
		}
		Run(Step);
	}

	/// <summary>Skips the intro, turns the key and waits for the controls.</summary>
	void Start(bool escape)
	{
		Assert.True(G("AutoTyping").activeInHierarchy);
		Assert.False(G("Army_Jeep").activeInHierarchy);
		if (escape) Host.Key(KeyCode.Escape, true);
		else Host.Click(100, 500); // the skip button
		Run(Step);
		Host.Key(KeyCode.Escape, false);
		Run(Step);
		Assert.False(G("AutoTyping").activeInHierarchy);
		Assert.True(G("Army_Jeep").activeInHierarchy);
		Assert.Contains(Host.Drawn, d => d.kind == "Button" && d.what == "style20");

		Host.Click(150, 420);
		// At 0.5 s the ignition sound is on but the car is still off. By 1.25 s the controls have
		// been handed over.
		Run(0.5f);
		Assert.True(G("Ignition_Sound").activeInHierarchy);
		Assert.False(car.enabled);
		Run(0.75f);
		Assert.True(car.enabled);
		Assert.True(car.Buttons.activeInHierarchy);
		Assert.Contains(Host.Drawn, d => d.what == "steeringWheelTexture");
		Assert.DoesNotContain(Host.Drawn, d => d.what == "style20");
	}

	/// <summary>The jeep stands in the glow point's trigger for seconds.</summary>
	void Hold(GameObject glow, float seconds)
	{
		// Rounding the step count keeps float error out of the loop: 3 - 1/16 s gives exactly 47
		// stay messages.
		for (int i = 0; i < Math.Round(seconds / Step); i++)
		{
			jeep.SendMessage("OnTriggerStay", glow.GetComponent<Collider>());
			Run(Step);
		}
	}

	[Theory]
	[InlineData(typeof(ArmyPickingScript), "Level1Cleared", true, new[] { 3f, 3f })]
	[InlineData(typeof(ArmyPickingScript1), "Level2Cleared", false, new[] { 3f, 3f })]
	[InlineData(typeof(ArmyPickingScript2), "Level3Cleared", true, new[] { 3f, 3f, 3f, 5f })]
	public void LevelPlaysFromIntroToLevelComplete(Type script, string clearedKey, bool escape, float[] holds)
	{
		Build(script);
		Start(escape);
		GameObject man = G("ArmyMan1"), bus = G("BusEndPoint");
		for (int i = 0; i < holds.Length; i++)
		{
			GameObject glow = G("GlowPoint" + (i + 1));
			// One step before the full time the glow point must still show, and the very next step
			// hides it. This pins the needed stay to holds[i] exactly.
			Hold(glow, holds[i] - Step);
			Assert.True(glow.activeInHierarchy);
			Hold(glow, Step);
			Assert.False(glow.activeInHierarchy);
			// Only the first glow point sends a soldier walking, so later points skip the walk
			// checks.
			if (i > 0) continue;
			// the first soldier walks to the bus, the controls hidden meanwhile
			Run(0.5f);
			Assert.True(man.activeInHierarchy);
			Assert.False(car.Buttons.activeInHierarchy);
			Run(4.5f);
			Assert.True(Vector3.Distance(man.transform.position, bus.transform.position) <= 20);
			Assert.False(man.activeInHierarchy);
			Assert.True(G("ArmyMan2").activeInHierarchy);
			Assert.True(car.Buttons.activeInHierarchy);
		}
		// each glow point's pick-up sound plays once, as the stay begins
		Assert.Equal(holds.Length, Host.Sounds.FindAll(c => c == "GlowPickSound").Count);
		Assert.Equal("False", PlayerPrefs.GetString("LevelComplete"));
		Run(5);
		Assert.Equal("True", PlayerPrefs.GetString("LevelComplete"));
		Assert.Equal("True", PlayerPrefs.GetString(clearedKey));
		Assert.Contains(Host.Drawn, d => d.what == "LevelClearText");
	}

	[Theory]
	[InlineData(typeof(ArmyPickingScript), "HitPoint")]
	[InlineData(typeof(ArmyPickingScript), "HitPoint1")]
	[InlineData(typeof(ArmyPickingScript1), "HitPoint")]
	[InlineData(typeof(ArmyPickingScript1), "HitPoint1")]
	[InlineData(typeof(ArmyPickingScript2), "HitPoint")]
	[InlineData(typeof(ArmyPickingScript2), "HitPoint1")]
	public void MineBlowsUpTheJeepAndTheGameIsOver(Type script, string mine)
	{
		Build(script);
		Start(true);
		Assert.Equal(0f, car.FL.brakeTorque);
		// within 10 units the blast sound plays, once
		jeep.transform.position = G(mine).transform.position + new Vector3(8, 0, 0);
		Run(0.5f);
		Assert.Single(Host.Sounds, "BombExplosionSound");
		Assert.Equal(0f, car.FL.brakeTorque);
		jeep.transform.position = G(mine).transform.position + new Vector3(4, 0, 0);
		Run(Step);
		Assert.Equal(100f, car.FL.brakeTorque);
		// The blast comes one second after the 5-unit approach. The jeep is still whole at 0.8125
		// s and destroyed by 1.3125 s.
		Run(0.75f);
		Assert.True(G("ArmyJeepGameObject").activeInHierarchy);
		Assert.Equal(100, PlayerPrefs.GetInt("PlayerHealth"));
		Run(0.5f);
		Assert.False(G("ArmyJeepGameObject").activeInHierarchy);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerHealth"));
		Assert.True(Vector3.Distance(Vector3.zero, cam.transform.localPosition) > 0.01f);
		Assert.DoesNotContain(Host.Drawn, d => d.what == "GameOverText");
		Run(3);
		Assert.Contains(Host.Drawn, d => d.what == "GameOverText");
		// the blast took 100 health once, and the sound did not play again
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerHealth"));
		Assert.Single(Host.Sounds, "BombExplosionSound");
	}
}
