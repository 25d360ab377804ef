/*
 * Checks that UVScroller turns its object 3.6 degrees about each axis every frame.
 */
using UnityEngine;
using Xunit;

public class UVScrollerTests : SceneTest
{
	[Fact]
	public void TurnsThreePointSixDegreesAFrameAboutEachAxis()
	{
		Transform spinner = new GameObject("Spinner").AddComponent<UVScroller>().transform;
		// Frames of 0.5 s and 0.01 s each add the same step, so the turn does not scale with delta
		// time.
		Host.Frame(0.5f);
		Assert.True(spinner.localEulerAngles == new Vector3(3.6f, 3.6f, 3.6f));
		Host.Frame(0.01f);
		// Two steps are compared as composed quaternions, because the result is not simply 7.2
		// degrees on each axis.
		Quaternion twice = Quaternion.Euler(3.6f, 3.6f, 3.6f) * Quaternion.Euler(3.6f, 3.6f, 3.6f);
		Assert.True(spinner.forward == twice * Vector3.forward && spinner.rotation * Vector3.up == twice * Vector3.up);
	}
}
