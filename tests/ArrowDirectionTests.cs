/*
 * Checks ArrowDirection's waypoint following by placing the arrow just outside and then exactly on
 * each cube's radius. Counter1 must advance only on the radius. The arrow's yaw must point at the
 * current cube, or at the next one once the counter moves, with a fixed 10-degree pitch.
 */
using UnityEngine;
using Xunit;

public class ArrowDirectionTests : SceneTest
{
	/// <summary>
	/// Heading in degrees measured from +z toward +x, wrapped into 0-360 so it compares directly
	/// with localEulerAngles.y.
	/// </summary>
	static float Yaw(Vector3 d) { return Mathf.Repeat((float)System.Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 360); }

	/// <summary>Cube i sits at z 1000 i; Counter1 moves on only within its radius (50, 50, 150, 150, 200).</summary>
	[Fact]
	public void ArrowFollowsTheWaypointsAndTheLabelShowsTheTargetDistance()
	{
		GameObject arrow = new GameObject("Arrow");
		ArrowDirection nav = Fill(arrow.AddComponent<ArrowDirection>());
		nav.rotationSpeed = 100;
		Transform[] cubes = { nav.Cube1, nav.Cube2, nav.Cube3, nav.Cube4, nav.Cube5, nav.target1 };
		// Cubes stand 1000 apart along z. The sixth entry, target1, is shifted to x 500 so that
		// the yaw expected after the last cube is not straight ahead.
		for (int i = 0; i < 6; i++) cubes[i].position = new Vector3(i == 5 ? 500 : 0, 0, 1000 * (i + 1));
		nav.target.position = new Vector3(0, 0, 347);
		nav.target2.position = new Vector3(1234, 0, 0);
		Host.Frame();
		PlayerPrefs.SetInt("Counter1", 1);

		float[] radius = { 50, 50, 150, 150, 200 };
		for (int i = 0; i < 5; i++)
		{
			arrow.transform.position = cubes[i].position - new Vector3(0, 0, radius[i] + 1);
			Host.Frame();
			Assert.Equal(i + 1, PlayerPrefs.GetInt("Counter1"));
			// Just outside the radius the counter has not moved, so the arrow still points at cube
			// i.
			Assert.Equal(Yaw(cubes[i].position - arrow.transform.position), arrow.transform.localEulerAngles.y, 2);
			arrow.transform.position = cubes[i].position - new Vector3(0, 0, radius[i]);
			Host.Frame();
			Assert.Equal(i + 2, PlayerPrefs.GetInt("Counter1"));
			Assert.Equal(Yaw(cubes[i + 1].position - arrow.transform.position), arrow.transform.localEulerAngles.y, 2);
			Assert.Equal(10f, arrow.transform.localEulerAngles.x, 2);
		}

		Assert.Contains(Host.Drawn, d => d.kind == "Label" && d.what == "35");
		// Setting Counter to 2 switches the distance label to a different target, and the old
		// value is no longer drawn.
		PlayerPrefs.SetInt("Counter", 2);
		Host.Frame();
		Assert.Contains(Host.Drawn, d => d.kind == "Label" && d.what == "123");
		Assert.DoesNotContain(Host.Drawn, d => d.what == "35");
	}
}
