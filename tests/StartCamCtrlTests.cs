/*
 * Drives an intro camera through Host frames and checks that it holds at startPos, flies to
 * endPos, then hands over by enabling gameCam, disabling itself, setting CanControlScript.started
 * and being destroyed. A Space press skips straight to that handover.
 */
using UnityEngine;
using Xunit;

public class StartCamCtrlTests : SceneTest
{
	/// <summary>endPos is 40 units off; at 20 units a second the camera arrives 2 s + 1.9 s after Start and hands over 2 s later.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void IntroCameraFliesToEndPosThenHandsOverOrAKeySkipsIt(bool key)
	{
		// Reset first because started is static, so an earlier test could already have set it
		// true.
		CanControlScript.started = false;
		GameObject intro = new GameObject("IntroCam");
		Camera introCam = intro.AddComponent<Camera>();
		StartCamCtrl ctrl = Fill(intro.AddComponent<StartCamCtrl>());
		ctrl.startPos.position = new Vector3(0, 10, 0);
		ctrl.endPos.position = new Vector3(0, 10, 40);
		ctrl.gameCam.enabled = false;
		Host.Frame();
		Assert.Equal(ctrl.startPos.position, intro.transform.position);

		if (key) Host.Key(KeyCode.Space, true);
		else
		{
			// Tracing the timings: 1.9 s is still inside the 2 s hold. 2.9 s total is 0.9 s of
			// flight, about 18 units. 4.0 s is past the 3.9 s arrival, and 5.8 s falls just before
			// the 5.9 s handover.
			Host.Play(1.9f);
			Assert.Equal(ctrl.startPos.position, intro.transform.position);
			Host.Play(1.0f);
			Assert.InRange(intro.transform.position.z, 15f, 25f);
			Host.Play(1.1f);
			Assert.Equal(ctrl.endPos.position, intro.transform.position);
			Host.Play(1.8f);
			Assert.False(ctrl.gameCam.enabled);
			Assert.True(introCam.enabled);
			Host.Play(0.2f);
		}
		Host.Frame();
		Assert.True(ctrl.gameCam.enabled);
		Assert.False(introCam.enabled);
		Assert.True(CanControlScript.started);
		Assert.Null(GameObject.Find("IntroCam"));
	}
}
