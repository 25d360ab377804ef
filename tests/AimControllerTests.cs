/*
 * Checks that a mouse drag moves AimController's crosshair away from its pivot, clamped within
 * bounds, that the water pipe turns to face the crosshair, and that a drag back moves it again.
 */
using UnityEngine;
using Xunit;

public class AimControllerTests : SceneTest
{
	/// <summary>Then 140 px back: a crosshair held at an edge takes the next drag (with this pivot an edge's offset reads back as 7.5000005).</summary>
	[Theory]
	[InlineData(140, -140, 2, 2)]
	[InlineData(1000, 0, 7.5, 0)]
	[InlineData(-1000, 0, -7.5, 0)]
	[InlineData(0, -1000, 0, 7.5)]
	[InlineData(0, 1000, 0, 0)]
	public void DragMovesTheCrosshairAUnitPer70PixelsWithinItsBoundsAndThePipeAimsAtIt(float dx, float dy, float x, float y)
	{
		AimController aim = Fill(new GameObject("Aim").AddComponent<AimController>());
		aim.touchAim = new TouchScreenVal();
		Vector3 pivot = new Vector3(2.1f, 1.1f, 10);
		aim.crossHairPivot.localPosition = pivot;
		aim.crossHair.localPosition = pivot;
		// The press at (500, 300) is only the drag's start; the next frame's position gives the
		// delta.
		Host.Mouse(0, true, new Vector2(500, 300));
		Host.Frame();
		// For example, dx 140 and dy -140 give offset (2, 2): a unit per 70 px, with screen y
		// reversed.
		Host.Mouse(0, true, new Vector2(500 + dx, 300 + dy));
		Host.Frame();

		Vector3 offset = aim.crossHair.localPosition - pivot;
		Assert.Equal(x, offset.x, 3);
		Assert.Equal(y, offset.y, 3);
		Assert.True(aim.waterPipe.forward == (aim.crossHair.position - aim.waterPipe.position).normalized);

		Host.Mouse(0, true, new Vector2(500 + dx - 140 * System.Math.Sign(dx), 300 + dy - 140 * System.Math.Sign(dy)));
		Host.Frame();
		offset = aim.crossHair.localPosition - pivot;
		// Since Math.Sign is 0 for a zero delta, an axis that was not dragged must stay unchanged.
		Assert.Equal(x - 2 * System.Math.Sign(dx), offset.x, 3);
		Assert.Equal(y + 2 * System.Math.Sign(dy), offset.y, 3);
	}
}
