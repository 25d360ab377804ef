/*
 * Plays the artillery and officer fuel missions, ArtilaryPickngScript and BrgdrPickScript, on a
 * jeep from VehicleControlScriptTests.VehicleJeep that the constructor builds anew for each test.
 * Artillery and Officer tag the mission's trigger points TargetPoint and give them colliders. Stay
 * then sends OnTriggerStay from each active trigger to its receiver every 1/60 s frame, so a test
 * chooses which contacts physics reports. Completes and FailsIn pin the two-second delay before
 * LevelCompleted or GameOver turns True, and Completes also checks the star total against the
 * mission's SavedTime.
 */
using UnityEngine;
using Xunit;

/// <summary>The fuel missions: the mission script and VehicleControlScript on the jeep; the test plays physics.</summary>
public class FuelMissionTests : SceneTest
{
	readonly GameObject jeep;

	public FuelMissionTests() { jeep = VehicleControlScriptTests.VehicleJeep().gameObject; }

	static GameObject Trigger(GameObject go, string tag)
	{
		go.tag = tag;
		go.AddComponent<Collider>();
		return go;
	}

	static void Active(bool on, params GameObject[] objects) { foreach (GameObject go in objects) Assert.Equal(on, go.activeInHierarchy); }
	static string Pref(string key) { return PlayerPrefs.GetString(key); }
	static bool Drew(string what) { return VehicleControlScriptTests.Drew(what); }

	/// <summary>Plays frames; in each, every active trigger of the pairs sends its receiver the stay message.</summary>
	static void Stay(float seconds, params GameObject[] pairs)
	{
		// The 1e-4 margin stops float drift from adding a frame, so 3.1 s plays 186 frames.
		for (float t = 0; t < seconds - 1e-4f; t += 1f / 60)
		{
			for (int i = 0; i < pairs.Length; i += 2)
				if (pairs[i + 1].activeInHierarchy)
					pairs[i].SendMessage("OnTriggerStay", pairs[i + 1].GetComponent<Collider>());
			Host.Frame();
		}
	}

	ArtilaryPickngScript Artillery(params float[] fuelTimes)
	{
		ArtilaryPickngScript a = Fill(jeep.AddComponent<ArtilaryPickngScript>());
		a.ArmyJeep = jeep;
		a.ObjFuelTime = fuelTimes;
		Trigger(a.ArtillaryPickPoint, "TargetPoint");
		Trigger(a.ArtillaryDropPoint, "TargetPoint");
		return a;
	}

	BrgdrPickScript Officer()
	{
		BrgdrPickScript b = Fill(jeep.AddComponent<BrgdrPickScript>());
		b.ArmyJeep = jeep;
		b.ObjFuelTime = new float[] { 60, 100 };
		Trigger(b.TargetDropPoint[0], "TargetPoint");
		Trigger(b.TargetDropPoint[1], "TargetPoint");
		// Both officer walkers start 40 units away, so neither counts as arrived until a test
		// moves it onto its end point.
		b.OfficerToPickWalk.transform.position = b.OfficerPickedWalk.transform.position = new Vector3(40, 0, 0);
		b.MainCamera.tag = "MainCamera";
		b.MainCamera.AddComponent<Camera>();
		return b;
	}

	// Stars were 1, health is 100.
	static void Completes(string levelKey, float savedTime)
	{
		Host.Play(1.8f);
		Assert.Equal("False", Pref("LevelCompleted"));
		Host.Play(0.2f);
		Assert.Equal("True", Pref("LevelCompleted"));
		Assert.Equal("True", Pref(levelKey));
		// Stars are the saved 1, plus SavedTime times 0.005, plus 100 health times 0.005, plus 1.
		// For example, a SavedTime of 97 gives 1 + 0.485 + 0.5 + 1 = 2.985.
		Assert.Equal(1 + savedTime * 0.005f + 100 * 0.005f + 1, PlayerPrefs.GetFloat("Stars"), 4);
		Assert.True(Drew("LEVELS.@"));
	}

	static void FailsIn(float seconds)
	{
		// The flag is still False 0.1 s before the given time and True 0.1 s after it.
		Host.Play(seconds - 0.1f);
		Assert.Equal("False", Pref("GameOver"));
		Host.Play(0.2f);
		Assert.Equal("True", Pref("GameOver"));
		Assert.True(Drew("GAME OVER@"));
	}

	[Fact]
	public void ArtilleryIsHookedAtThePickPointAndDeliveredAtTheDropPoint()
	{
		PlayerPrefs.SetFloat("Stars", 1);
		ArtilaryPickngScript a = Artillery(60, 100);
		ArtillaryConctrScript connector = new GameObject("Connector").AddComponent<ArtillaryConctrScript>();
		GameObject hook = Trigger(new GameObject("Hook"), "ArtlryConctr");
		Host.Frame();
		Stay(3.1f, jeep, a.ArtillaryPickPoint);
		Active(false, a.MainCamera);
		Active(true, a.ArtilaryConctCam);
		// With no hook contact nothing is attached, so ArtillaryTrans stays hidden however long
		// the jeep waits.
		Stay(6, jeep, a.ArtillaryPickPoint); // every 3 s the jeep finds it unhooked
		Active(false, a.ArtillaryTrans);
		// Adding the connector and hook pair supplies the ArtlryConctr contact that attaches the
		// artillery and opens the drop point.
		Stay(6.5f, jeep, a.ArtillaryPickPoint, connector.gameObject, hook);
		Active(true, a.ArtillaryTrans, a.ArtillaryDropPoint, a.MainCamera);
		Active(false, a.ArtillaryStatic, a.ArtillaryPickPoint, a.ArtilaryConctCam);

		Stay(3.1f, jeep, a.ArtillaryDropPoint);
		Active(false, a.ArtillaryDropPoint);
		Completes("Level6Cleared", a.SavedTime);
	}

	[Theory]
	[InlineData("Untagged", 80, 70)]
	[InlineData("Untagged", 30, 85)]
	[InlineData("Untagged", 5, 90)]
	[InlineData("Terrain", 80, 95)]
	[InlineData("Terrain", 20, 98)]
	[InlineData("Terrain", 10, 100)]
	[InlineData("AmmoCrates", 80, 100)]
	public void CollisionsCostHealthBySpeed(string tag, float speed, float health)
	{
		Artillery(60, 100);
		Host.Frame();
		// The second Collision argument is the speed. The rows map tag and speed to health:
		// untagged at 80 costs 30, untagged at 5 costs 10, terrain at 80 costs 5, and AmmoCrates
		// costs nothing.
		jeep.SendMessage("OnCollisionEnter", new Collision(new GameObject("Other") { tag = tag }, new Vector3(0, 0, speed)));
		Host.Frame();
		Assert.Equal(health, PlayerPrefs.GetFloat("ArmyJeepHealth"));
	}

	[Theory]
	[InlineData(5, false, "Time Finished")]
	[InlineData(60, true, "Jeep Damaged")]
	public void FuelOutOrHealthZeroFailsTheMissionTwoSecondsLater(float fuelTime, bool river, string line)
	{
		Artillery(fuelTime, 100);
		// The river row drives 1 s and then enters a DownTheRiver trigger. The other row simply
		// waits out its 5 s of fuel.
		Host.Play(river ? 1 : fuelTime);
		if (river) jeep.SendMessage("OnTriggerEnter", Trigger(new GameObject("River"), "DownTheRiver").GetComponent<Collider>());
		FailsIn(2);
		Assert.Contains(line, Host.Log);
	}

	[Fact]
	public void OfficerWalksToTheJeepAtThePickPointAndOffAtTheDropPoint()
	{
		PlayerPrefs.SetFloat("Stars", 1);
		BrgdrPickScript b = Officer();
		GameObject pick = b.TargetDropPoint[0], drop = b.TargetDropPoint[1];
		Host.Frame();
		Stay(3.1f, jeep, pick);
		Active(true, b.OfficerToPickWalk);
		Active(false, b.MainCamera);
		Assert.Equal("False", Pref("StartButton")); // controls cut while he walks
		// Putting the walker on his end point ends the walk on the next stay.
		b.OfficerToPickWalk.transform.position = b.OfficerToPickEndPoint.position;
		Stay(0.1f, jeep, pick);
		Active(false, b.OfficerToPickWalk, pick);
		Active(true, b.MainCamera, drop);

		Stay(2.9f, jeep, drop); // the drop point wants its own 3 s stay
		Assert.Equal("True", Pref("StartButton"));
		Active(false, b.OfficerPickedWalk);
		Stay(0.2f, jeep, drop);
		Active(true, b.OfficerPickedWalk);
		Active(false, b.MainCamera);
		b.OfficerPickedWalk.transform.position = b.OfficerPickedEndPoint.position;
		Stay(3.1f, jeep, drop);
		Active(false, drop);
		Active(true, b.MainCamera);
		Completes("Level9Cleared", b.SavedTime);
	}

	[Fact]
	public void ExplosivesBlowUpTheJeepAndFailTheMission()
	{
		BrgdrPickScript b = Officer();
		GameObject explosives = Trigger(new GameObject("Explosives"), "Explosives");
		Host.Frame();
		jeep.SendMessage("OnTriggerEnter", explosives.GetComponent<Collider>());
		// 2.1 s after the explosives, the big explosion and the 80-degree field of view are in
		// place. By 2.6 s the wreck is spawned and the jeep's mesh and driver are hidden.
		Host.Play(2.1f);
		Assert.NotNull(GameObject.Find("ExplosionBig(Clone)"));
		Assert.Equal(80f, Camera.main.fieldOfView);
		Host.Play(0.5f);
		Assert.NotNull(GameObject.Find("ArmyJeepDestroy(Clone)"));
		Active(false, b.ArmyJeepMeshRend, b.ArmyJeepDriver);
		Assert.Equal(0f, PlayerPrefs.GetFloat("ArmyJeepHealth"));
		FailsIn(1.9f);
	}
}
