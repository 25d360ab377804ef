using UnityEngine;

/// <summary>
/// Moves a crosshair from touch drags and keeps it within 7.5 units right, left and above its
/// pivot, never below it; the water pipe then aims at the crosshair.
/// </summary>
public class AimController : MonoBehaviour {

	public TouchScreenVal touchAim;
	public Transform crossHair;
	public Transform crossHairPivot;
	public Transform waterPipe;

	private float differenceX;
	private float differenceY;
	private float maxYPos;
	private float maxXPos;
	private float minXPos;

	// Use this for initialization
	void Start () 
	{
		differenceX=0;
		differenceY=0;
		maxYPos=7.5f;
		maxXPos=7.5f;
		minXPos=-7.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A drag of 70 units moves the crosshair one local unit; screen y is negated so dragging
		// down raises the crosshair.
		Vector2 direction=touchAim.OnDragDirection(true);

		differenceX=crossHair.localPosition.x-crossHairPivot.localPosition.x;
		differenceY=crossHair.localPosition.y-crossHairPivot.localPosition.y;

		// Drag input is applied while the crosshair is not below its pivot. The clamps below keep
		// it within bounds; an offset read back from an edge can round past 7.5, so it is not
		// tested here, or a crosshair at an edge would take no further drag.
		if(crossHair.localPosition.y>=crossHairPivot.localPosition.y)
		{
			crossHair.localPosition=new Vector3(crossHair.localPosition.x + (direction.x/70f),
			                                    crossHair.localPosition.y - (direction.y/70f),
			                                    crossHair.localPosition.z);
		}

		// The clamps below use the offsets after this frame's move, so no frame ends past an edge.
		differenceX=crossHair.localPosition.x-crossHairPivot.localPosition.x;
		differenceY=crossHair.localPosition.y-crossHairPivot.localPosition.y;
		if(crossHairPivot.localPosition.y > crossHair.localPosition.y)
		{
			crossHair.localPosition=new Vector3(crossHair.localPosition.x,
			                                    crossHairPivot.localPosition.y,
			                                    crossHair.localPosition.z);
		}
		if(differenceY > maxYPos)
		{
			crossHair.localPosition=new Vector3(crossHair.localPosition.x,
			                                    crossHairPivot.localPosition.y+maxYPos,
			                                    crossHair.localPosition.z);
		}
		if(differenceX > maxXPos)
		{
			crossHair.localPosition=new Vector3(crossHairPivot.localPosition.x+maxXPos,
			                                    crossHair.localPosition.y,
			                                    crossHair.localPosition.z);
		}
		
		if(differenceX < minXPos)
		{
			crossHair.localPosition=new Vector3(crossHairPivot.localPosition.x+minXPos,
			                                    crossHair.localPosition.y,
			                                    crossHair.localPosition.z);
		}

		// Runs after clamping so the pipe always aims at the clamped position.
		waterPipe.LookAt(crossHair);
	}

	void OnGUI()
	{
		touchAim.Draw();
	}
}
