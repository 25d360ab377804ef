using UnityEngine;

public class StartCamCtrl : MonoBehaviour {


	public Transform startPos;
	public Transform endPos;
	public Camera gameCam;
	private bool stopped;
	private bool moving;
	public float speed = 20f;

	// Use this for initialization
	void Start () {
	
		stopped = false;
			transform.position = startPos.position;
		Invoke ("StartInterpolation",2f);	

	}
	void Awake()
	{
		
	}

	void StartInterpolation(){
		moving = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Once StartInterpolation has run, the camera moves toward endPos at speed units a second.
		if(moving)
			transform.position = Vector3.MoveTowards(transform.position, endPos.position, speed * Time.deltaTime);
		// Snaps to the end once within 2 units and hands over after 2 s. stopped keeps that Invoke
		// from repeating. Any key skips at once.
		if(Vector3.Distance(transform.position, endPos.position) <= 2f && !stopped)
		{
			transform.position = endPos.position ;
			Invoke ("DestroyStartCam", 2f);
			stopped = true;

		}
		else if(Input.anyKeyDown)
			DestroyStartCam();
	}

	/// <summary>
	/// Switches from the child camera to gameCam and sets CanControlScript.started.
	/// </summary>
	void DestroyStartCam()
	{
		GetComponentInChildren<Camera>().enabled=false;
		gameCam.enabled = true;
		CanControlScript.started = true;

		
		Destroy(this.gameObject);
	}
}
