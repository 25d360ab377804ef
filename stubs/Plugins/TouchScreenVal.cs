// Stand-in for the TouchScreenVal touch-controller plug-in: reads the pointer's drag from Input.
using System;
using UnityEngine;

[Serializable]
public class TouchScreenVal
{
	/// <summary>The touch area in GUI coordinates (y down); empty means the whole screen.</summary>
	public Rect touchArea;
	public Texture areaTexture;

	Vector2 last;
	bool dragging;

	bool InArea(Vector2 screenPoint)
	{
		return touchArea.width <= 0 || touchArea.Contains(new Vector2(screenPoint.x, Screen.height - screenPoint.y));
	}

	/// <summary>
	/// The pointer's movement since the last frame in screen pixels (y up) while the first touch or
	/// the left mouse button is held; with insideOnly, only for a drag that started in the area.
	/// </summary>
	public Vector2 OnDragDirection(bool insideOnly)
	{
		bool held;
		Vector2 point;
		if (Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			held = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
			point = t.position;
		}
		else
		{
			held = Input.GetMouseButton(0);
			point = Input.mousePosition;
		}
		if (!held)
		{
			dragging = false;
			return Vector2.zero;
		}
		if (!dragging)
		{
			dragging = !insideOnly || InArea(point);
			last = point;
			return Vector2.zero;
		}
		Vector2 delta = point - last;
		last = point;
		return delta;
	}

	public void Draw()
	{
		GUI.DrawTexture(touchArea, areaTexture);
	}
}
