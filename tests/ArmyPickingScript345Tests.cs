/*
 * Drives each of ArmyPickingScript3, 4 and 5 through a whole level on one jeep that Build wires by
 * reflection. Build adds two cameras tagged MainCamera, parks every HitPoint mine far away and
 * puts the bus end point 40 ahead. Each test first calls StartEngine to end the typing intro and
 * turn the key. It then feeds trigger messages through Hold or moves a mine, and reads the level's
 * state back through O. The data rows choose the mine, the number of glow points, the walking
 * soldier and the PlayerPrefs key each level writes on success.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>ArmyPickingScript3, 4 and 5: one level each, on the jeep with CanControlScript.</summary>
public class ArmyPickingScript345Tests : SceneTest
{
	/// <summary>
	/// The level script under test, set by Build. Set and O reach its public fields by name, so a
	/// missing field name gives a null FieldInfo and the call throws.
	/// </summary>
	MonoBehaviour level;
	CanControlScript car;
	GameObject jeep;

	/// <summary>The jeep with both scripts, two cameras tagged MainCamera, the mines far off, the bus 40 ahead.</summary>
	void Build(Type type)
	{
		car = Jeep();
		jeep = car.gameObject;
		level = (MonoBehaviour)Add(jeep, type);
		Set("CanControls", car);
		Set("ArmyJeep", jeep);
		foreach (string name in new[] { "MainCamera", "ArmyJeepCamera" })
		{
			GameObject cam = new GameObject(name) { tag = "MainCamera" };
			cam.AddComponent<Camera>();
			Set(name, cam);
		}
		// Only levels that declare a CameraShakeScript field get one. It goes on the object stored
		// in MainCamera by the loop above, so this line must come after that loop.
		if (type.GetField("CameraShakeScript") != null) Set("CameraShakeScript", O("MainCamera").AddComponent<CameraShake>());
		Fill(level);
		foreach (FieldInfo f in type.GetFields())
			if (f.Name.StartsWith("HitPoint")) O(f.Name).transform.position = new Vector3(0, 0, 1000);
		O("BusEndPoint").transform.position = new Vector3(0, 0, 40);
		Host.Frame();
	}

	void Set(string field, object value) { level.GetType().GetField(field).SetValue(level, value); }
	GameObject O(string field) { return (GameObject)level.GetType().GetField(field).GetValue(level); }
	static bool Shows(string what) { return Host.Drawn.Exists(d => d.what == what); }

	/// <summary>Ends the typing intro (Escape or the skip button), turns the key, and 1 s later drives.</summary>
	void StartEngine(bool escape)
	{
		Assert.True(O("AutoTyping").activeInHierarchy);
		if (escape) Host.Key(KeyCode.Escape, true); else Host.Click(100, 500);
		Host.Frame();
		Host.Key(KeyCode.Escape, false);
		Host.Frame();
		Assert.False(O("AutoTyping").activeInHierarchy);
		Assert.True(Shows("style20"));
		Host.Click(150, 420);
		Host.Frame();
		// The car is still disabled at 0.9 s and enabled by 1.1 s, which brackets the one-second
		// delay after the key is turned.
		Host.Play(0.9f);
		Assert.False(car.enabled);
		Host.Play(0.2f);
		Assert.True(car.enabled);
		Assert.True(Shows("steeringWheelTexture"));
	}

	/// <summary>The jeep stays in the glow point's trigger, as physics reports it each step.</summary>
	void Hold(string tag, float seconds)
	{
		// Each call builds a new collider carrying the given tag, and the tag alone tells the glow
		// points apart: Majic for the first, then Majic1, Majic2 and so on.
		Collider glow = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
		// Sends one OnTriggerStay per 1/60 s frame, so a 3.1 s hold sends about 186 messages.
		for (float t = 0; t < seconds; t += 1f / 60f) { jeep.SendMessage("OnTriggerStay", glow); Host.Frame(); }
	}

	[Theory]
	[InlineData(typeof(ArmyPickingScript3), "ArmyMan1", 4, "Level5Cleared")]
	[InlineData(typeof(ArmyPickingScript4), "ArmyMan1", 3, null)]
	[InlineData(typeof(ArmyPickingScript5), "ArmyManGlow2", 2, "Level4Cleared")]
	public void GlowPointsSoldiersAndFinaleCompleteTheLevel(Type type, string walker, int glowPoints, string clearedKey)
	{
		Build(type);
		StartEngine(false);
		Hold("Majic", 3.1f);
		Assert.False(O("GlowPoint1").activeInHierarchy);
		Host.Play(1);
		Assert.True(O("ArmyManCamera").activeInHierarchy);
		// One second after the pick-up the soldier has left the jeep at z 0 but is still far from
		// the bus at z 40.
		Assert.InRange(O(walker).transform.position.z, 1f, 19f);
		Host.Play(4);
		Assert.False(O("ArmyManCamera").activeInHierarchy);
		Assert.True(O("MainCamera").activeInHierarchy);
		// GlowPoint i+1 answers to the tag Majic+i. With four glow points, the loop holds Majic1
		// to Majic3 after the first.
		for (int i = 1; i < glowPoints; i++)
		{
			Assert.True(O("GlowPoint" + (i + 1)).activeInHierarchy);
			Hold("Majic" + i, 5.1f);
			Assert.False(O("GlowPoint" + (i + 1)).activeInHierarchy);
		}
		// each glow point's pick-up sound plays once, as the stay begins
		Assert.Equal(glowPoints, Host.Sounds.FindAll(c => c == "GlowPickSound").Count);
		Host.Play(3.1f);
		Assert.Equal("True", PlayerPrefs.GetString("LevelComplete"));
		if (clearedKey != null) Assert.Equal("True", PlayerPrefs.GetString(clearedKey));
		Assert.True(Shows("LevelClearText"));
	}

	[Theory]
	[InlineData(typeof(ArmyPickingScript3), "HitPoint4", "Mine2")]
	[InlineData(typeof(ArmyPickingScript4), "HitPoint6", "Mine2")]
	[InlineData(typeof(ArmyPickingScript5), "HitPoint1", "Mine1")]
	public void MineBlowsUpTheJeepOneSecondAfterItComesWithinFiveUnits(Type type, string mine, string blast)
	{
		Build(type);
		StartEngine(true);
		// within 10 units the blast sound plays, once
		O(mine).transform.position = new Vector3(0, 0, 8);
		Host.Play(0.5f);
		Assert.Single(Host.Sounds, "BombExplosionSound");
		O(mine).transform.position = new Vector3(0, 0, 4.5f);
		Host.Frame();
		// At 4.5 units, inside five, the brakes go on at once, while the blast waits one more
		// second.
		Assert.Equal(100f, car.FL.brakeTorque);
		Host.Play(0.9f);
		Assert.Null(GameObject.Find(blast + "(Clone)"));
		Assert.True(O("ArmyJeepGameObject").activeInHierarchy);
		Host.Play(0.2f);
		Assert.NotNull(GameObject.Find(blast + "(Clone)"));
		Assert.False(O("ArmyJeepGameObject").activeInHierarchy);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerHealth"));
		Assert.Equal(80f, Camera.main.fieldOfView);
		// Only level 5 is checked for the shake moving MainCamera off the origin.
		if (type == typeof(ArmyPickingScript5)) Assert.NotEqual(Vector3.zero, O("MainCamera").transform.position);
		Assert.False(Shows("GameOverText"));
		Host.Play(3.1f);
		Assert.True(Shows("GameOverText"));
		// the blast took 100 health once, and the sound did not play again
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerHealth"));
		Assert.Single(Host.Sounds, "BombExplosionSound");
	}

	[Theory]
	[InlineData(typeof(ArmyPickingScript3), 240)]
	[InlineData(typeof(ArmyPickingScript4), 300)]
	public void PastTheTimeLimitTheControlsGoAndTheDestructionEndsTheGame(Type type, float limit)
	{
		Build(type);
		StartEngine(true);
		// Three seconds before the limit the steering wheel is still drawn, and the following 4 s
		// cross the limit.
		Host.Play(limit - 3, 0.1f);
		Assert.True(Shows("steeringWheelTexture"));
		Host.Play(4);
		Assert.False(car.Buttons.activeInHierarchy);
		Assert.False(Shows("steeringWheelTexture"));
		Host.Play(3);
		Assert.True(O("DestructionAnimationCamera").activeInHierarchy);
		Assert.False(O("MainCamera").activeInHierarchy);
		Host.Play(8);
		Assert.True(O("DestructionAnimationCamera1").activeInHierarchy);
		Assert.False(Shows("GameOverText"));
		Host.Play(7);
		Assert.True(Shows("GameOverText"));
	}
}
