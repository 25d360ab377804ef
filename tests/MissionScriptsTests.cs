/*
 * Runs seven mission scripts through one reflective set-up, so a single test body covers each of
 * them. Build makes the jeep and a tagged camera, and injects ArmyJeep, MainCamera and six equal
 * ObjFuelTime entries wherever those fields exist. It fills the rest and leaves only
 * TargetDropPoint[0] active. With controls it also adds VehicleControlScript with its two button
 * groups. Stay sends OnTriggerStay in 0.02 s frames while the point is shown, and AssertCompleted
 * checks LevelCompleted, the level key and the stars. Expected stars are the starting stars, plus
 * saved fuel times 0.005, plus health times 0.005, plus 1.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The jeep's mission scripts: targets, pick-ups, drops, completion, failure.</summary>
public class MissionScriptsTests : SceneTest
{
	const float Step = 0.02f;
	GameObject jeep, camera;
	MonoBehaviour mission;

	T Get<T>(string field) { return (T)mission.GetType().GetField(field).GetValue(mission); }
	/// <summary>
	/// Fields a script lacks are skipped, so one Build serves scripts with or without MainCamera or
	/// ObjFuelTime.
	/// </summary>
	void Set(string field, object value) { if (mission.GetType().GetField(field) != null) mission.GetType().GetField(field).SetValue(mission, value); }

	static GameObject Tagged(string name, string tag)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject Group(string name, params string[] children)
	{
		GameObject group = new GameObject(name);
		foreach (string c in children)
		{
			GameObject child = new GameObject(c);
			child.AddComponent<GUITexture>();
			child.transform.parent = group.transform;
		}
		return group;
	}

	/// <summary>The jeep with the mission script (and VehicleControlScript), the points as the editor leaves them: only the first shown.</summary>
	void Build(Type type, bool controls = false, float fuel = 100)
	{
		PlayerPrefs.SetFloat("Stars", 2);
		camera = Tagged("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		jeep = new GameObject("ArmyJeep");
		jeep.AddComponent<AudioSource>();
		jeep.AddComponent<Rigidbody>();
		mission = (MonoBehaviour)Add(jeep, type);
		Set("ArmyJeep", jeep);
		Set("MainCamera", camera);
		Set("ObjFuelTime", new[] { fuel, fuel, fuel, fuel, fuel, fuel });
		Fill(mission, 7);
		// The tests index TargetDropPoint up to 5, so the array Fill leaves must hold at least six
		// points.
		GameObject[] points = Get<GameObject[]>("TargetDropPoint");
		for (int i = 0; i < points.Length; i++)
		{
			points[i].tag = "TargetPoint";
			points[i].AddComponent<Collider>();
			// Only the first point starts active, so each later point appears only when the
			// mission shows it.
			points[i].SetActive(i == 0);
		}
		if (!controls) return;
		VehicleControlScript v = jeep.AddComponent<VehicleControlScript>();
		v.Buttons = Group("Buttons", "Background_Gare", "Acc", "Reverse", "ResetVeh", "Brake", "Pause");
		v.Buttons1 = Group("Buttons1", "left", "right");
		Fill(v);
	}

	/// <summary>The jeep stays in a target point while it is shown, as physics sends OnTriggerStay.</summary>
	void Stay(GameObject point, float seconds)
	{
		// Stops early once the mission hides the point, so a generous seconds value never stays in
		// a hidden trigger.
		for (float t = 0; t < seconds && point.activeInHierarchy; t += Step)
		{
			jeep.SendMessage("OnTriggerStay", point.GetComponent<Collider>());
			Host.Frame(Step);
		}
	}

	void AssertCompleted(float seconds, string key, float stars)
	{
		// Completion must not have happened before the delay being checked.
		Assert.NotEqual("True", PlayerPrefs.GetString("LevelCompleted"));
		Host.Play(seconds, Step);
		Assert.Equal("True", PlayerPrefs.GetString("LevelCompleted"));
		if (key != null) Assert.Equal("True", PlayerPrefs.GetString(key));
		Assert.InRange(PlayerPrefs.GetFloat("Stars"), stars - 0.01f, stars + 0.01f);
	}

	[Theory]
	[InlineData(typeof(PickingFieldSurveyer), "OfficerToPickWalk", "Level1Cleared")]
	[InlineData(typeof(PickingObjective1Script), "OfficerToPickWalk", null)]
	[InlineData(typeof(SecurePickingOfficer), "OfficerToPickWalk", "Level5Cleared")]
	[InlineData(typeof(TroopsPickandDropObjective), "TroopSitingInVehicle", "Level2Cleared")]
	public void PickUpAtTargetZeroDropsAtOneToFiveThenCompletes(Type type, string walker, string key)
	{
		Build(type, controls: true);
		// PickingObjective1Script starts from 4 stars, so the total goes past 5
		if (key == null) PlayerPrefs.SetFloat("Stars", 4);
		GameObject[] points = Get<GameObject[]>("TargetDropPoint");
		Get<Transform>("OfficerPickEndPoint").position = new Vector3(100, 0, 0);
		Host.Frame(Step);

		// 1 s in the pick point: still driving, the HUD's time shows the fuel left.
		Stay(points[0], 1f);
		// The fuel label is found by its x of 450. After 1 s of 100 fuel it must read between 97.5
		// and 99.5.
		GUI.Drawn time = Host.Drawn.Find(d => d.kind == "Label" && d.rect.x == 450);
		Assert.InRange(float.Parse(time.what), 97.5f, 99.5f);
		Stay(points[0], 2.1f);
		Assert.True(Get<GameObject>(walker).activeInHierarchy);
		Assert.False(camera.activeInHierarchy);
		Assert.True(points[0].activeInHierarchy);

		// Placing the walker on OfficerPickEndPoint, at x 100, lets the following stays finish the
		// pick-up.
		Get<GameObject>(walker).transform.position = new Vector3(100, 0, 0);
		Stay(points[0], 3.1f);
		Assert.False(points[0].activeInHierarchy);
		Assert.True(camera.activeInHierarchy);
		for (int i = 1; i <= 5; i++)
		{
			Assert.True(points[i].activeInHierarchy);
			Stay(points[i], 3.1f);
			Assert.False(points[i].activeInHierarchy);
		}
		// 97 s of fuel saved and 100 health: 2 (or 4) + 0.485 + 0.5 + 1 stars.
		AssertCompleted(2.1f, key, key == null ? 5.985f : 3.985f);
		if (key == null) Assert.InRange(PlayerPrefs.GetFloat("Money"), 1197f, 1200f);
	}

	[Fact]
	public void CaptainIsPickedUpFourTimesAsEachWalkerArrivesThenCompletes()
	{
		Build(typeof(CaptnAssigndScript));
		GameObject[] points = Get<GameObject[]>("TargetDropPoint"), walkers = Get<GameObject[]>("OfficerPickedWalk");
		Transform[] starts = Get<Transform[]>("OfficerPickStartPoint"), ends = Get<Transform[]>("OfficerPickEndPoint");
		foreach (Transform end in ends) end.position = new Vector3(100, 0, 0);
		Host.Frame(Step);
		for (int i = 0; i < 4; i++)
		{
			Stay(points[i], 3.1f);
			Assert.True(walkers[i].activeInHierarchy);
			Assert.True(points[i].activeInHierarchy);
			// Here arrival is signalled by moving the start point onto the end point, not by
			// moving the walker.
			starts[i].position = ends[i].position;
			Stay(points[i], 3.1f);
			Assert.False(points[i].activeInHierarchy);
			// After each pick-up the next point appears, except after the fourth, so index 4 stays
			// hidden.
			Assert.Equal(i < 3, points[i + 1].activeInHierarchy);
		}
		// 94 s of fuel saved and 100 health: 2 + 0.47 + 0.5 + 1 stars.
		AssertCompleted(1.1f, "Level3Cleared", 3.97f);
	}

	[Fact]
	public void AmmoIsLoadedAtTheFirstPointAndEachLaterPointUnloadsTheNextCrate()
	{
		// Build runs as scene 4's loader, so the mission exists only once LoadLevel(4) has been
		// called.
		Host.levels[4] = () => Build(typeof(DeliveringAmmoScript));
		Application.LoadLevel(4);
		GameObject[] points = Get<GameObject[]>("TargetDropPoint"), crates = Get<GameObject[]>("AmmoCrates");
		Host.Frame(Step);
		Stay(points[0], 3.1f);
		for (int c = 0; c < 5; c++) Assert.True(crates[c].activeInHierarchy);
		for (int i = 1; i <= 5; i++)
		{
			Stay(points[i], 3.1f);
			// After the i-th later point, crates 0 to i-1 are unloaded and crates i to 4 remain.
			for (int c = 0; c < 5; c++) Assert.Equal(c >= i, crates[c].activeInHierarchy);
		}
		// 97 s of fuel saved and 200 health: 2 + 0.485 + 1 + 1 stars.
		AssertCompleted(2.1f, "Level4Cleared", 4.485f);
	}

	[Theory]
	[InlineData(typeof(BrgdrPickScript), "Explosives")]
	[InlineData(typeof(CaptnAssigndScript), "DownTheRiver")]
	[InlineData(typeof(DeliveringAmmoScript), "crate")]
	[InlineData(typeof(PickingFieldSurveyer), "fuel")]
	[InlineData(typeof(PickingObjective1Script), "Explosives")]
	[InlineData(typeof(SecurePickingOfficer), "DownTheRiver")]
	[InlineData(typeof(TroopsPickandDropObjective), "Explosives")]
	public void FuelOutRiverExplosivesOrADroppedCrateEndInGameOver(Type type, string how)
	{
		// The fuel row starts with 2 s of fuel, so it needs no message to fail.
		Build(type, fuel: how == "fuel" ? 2 : 100);
		Host.Frame(Step);
		if (how == "crate")
		{
			GameObject counter = new GameObject("Counter");
			counter.AddComponent<AudioSource>();
			Fill(counter.AddComponent<DropedAmmoCratesCounter>());
			GameObject crate = Get<GameObject[]>("AmmoCrates")[0];
			crate.tag = "AmmoCrates";
			// The crate case goes through DropedAmmoCratesCounter's collision and not through the
			// jeep.
			counter.SendMessage("OnCollisionEnter", new Collision(crate, Vector3.one));
		}
		else if (how != "fuel")
			jeep.SendMessage("OnTriggerEnter", Tagged(how, how).GetComponent<Collider>());
		Host.Frame(Step);
		Assert.NotEqual("True", PlayerPrefs.GetString("GameOver"));
		// The game is not over one frame after the cause, but is over within 5 s.
		Host.Play(5f, Step);
		Assert.Equal("True", PlayerPrefs.GetString("GameOver"));
		if (how != "Explosives") return;
		Assert.False(Get<GameObject>("ArmyJeepMeshRend").activeInHierarchy);
		// 5.5 s after the trigger the wreck's gravity comes on, the explosives long destroyed
		Assert.Equal("", Errors(() => Host.Play(1f, Step)));
	}

	/// <summary>VehicleControlScript's health and time refills (a star each) reach the mission script, which owns both: a second later they still stand.</summary>
	[Theory]
	[InlineData(typeof(BrgdrPickScript))]
	[InlineData(typeof(CaptnAssigndScript))]
	[InlineData(typeof(DeliveringAmmoScript))]
	[InlineData(typeof(PickingFieldSurveyer))]
	[InlineData(typeof(PickingObjective1Script))]
	[InlineData(typeof(SecurePickingOfficer))]
	[InlineData(typeof(TroopsPickandDropObjective))]
	public void HealthAndTimeRefillsLast(Type type)
	{
		Build(type, controls: true, fuel: 8);
		Host.Frame(Step);
		// Each speed-80 wall crash lowers health, and the loop stops as soon as health is under
		// 30.
		while (PlayerPrefs.GetFloat("ArmyJeepHealth") >= 30)
		{
			jeep.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall"), new Vector3(0, 0, 80)));
			Host.Frame(Step);
		}
		float health = PlayerPrefs.GetFloat("ArmyJeepHealth");
		foreach (string button in new[] { "style15", "style19" })
		{
			// Each refill button is found by its drawn style and clicked at the centre of its
			// rectangle.
			Vector2 at = Host.Drawn.Find(d => d.what == button).rect.center;
			Host.Click(at.x, at.y);
			Host.Frame(Step);
		}
		Host.Play(1f, Step);
		// Health is exactly 50 higher, and the remaining time lands between 55 and 58 from 8 s of
		// fuel, still after a further second.
		Assert.Equal(health + 50, PlayerPrefs.GetFloat("ArmyJeepHealth"));
		Assert.InRange(PlayerPrefs.GetFloat("RemTime"), 55f, 58f);
	}
}
