/*
 * Turns this object, an arrow, toward the current waypoint and shows how far the car is from one
 * of four targets. PlayerPrefs "Counter1" picks the arrow's target and advances from 1 to 6 as the
 * arrow comes near Cube1 to Cube5 in order. "Counter" picks which distance OnGUI prints. Start
 * resets both keys to 0; other scripts move them, for example by setting "Counter1" to 1 in a
 * trigger zone.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour {
	public Transform target;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	public Transform Cube1;
	public Transform Cube2;
	public Transform Cube3;
	public Transform Cube4;
	public Transform Cube5;
	public float rotationSpeed; 
	public GUISkin ArrowSkin;
	public GameObject ArmyCar;
	float dist1,dist2,dist3,dist4;
	Texture Distance;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Counter", 0);
		PlayerPrefs.SetInt ("Counter1", 0);
		Distance = Resources.Load ("Distance", typeof(Texture)) as Texture;
	}
	
	// Update is called once per frame
	void Update () {
		// The else-if chain advances "Counter1" at most one step per frame, and only from the
		// value just before it, so the cubes must be reached in order. The radii grow from 50 to
		// 200 for the later cubes. A value of 0 never advances here.
		if (Vector3.Distance (transform.position, Cube1.position) <= 50.0f && PlayerPrefs.GetInt ("Counter1") == 1) {
						PlayerPrefs.SetInt ("Counter1", 2);
				} else if (Vector3.Distance (transform.position, Cube2.position) <= 50.0f && PlayerPrefs.GetInt ("Counter1") == 2) {
						PlayerPrefs.SetInt ("Counter1", 3);
				} else if (Vector3.Distance (transform.position, Cube3.position) <= 150.0f && PlayerPrefs.GetInt ("Counter1") == 3) {
						PlayerPrefs.SetInt ("Counter1", 4);
				} else if (Vector3.Distance (transform.position, Cube4.position) <= 150.0f && PlayerPrefs.GetInt ("Counter1") == 4) {
			PlayerPrefs.SetInt ("Counter1", 5);
				}
			else if (Vector3.Distance (transform.position, Cube5.position) <= 200.0f && PlayerPrefs.GetInt ("Counter1") == 5) {
						PlayerPrefs.SetInt ("Counter1", 6);
				}
		// Each distance is divided by 10 and rounded for display: 347 units gives 34.7, shown as
		// 35. Mathf.Round sends halves to the even number, so 345 shows as 34.
		dist1 = Vector3.Distance (ArmyCar.transform.position, target.position);
		dist1=dist1/10.0f;
		dist1=Mathf.Round(dist1);
		dist2 = Vector3.Distance (ArmyCar.transform.position, target1.position);
		dist2=dist2/10.0f;
		dist2=Mathf.Round(dist2);
		dist3 = Vector3.Distance (ArmyCar.transform.position, target2.position);
		dist3=dist3/10.0f;
		dist3=Mathf.Round(dist3);
		dist4 = Vector3.Distance (ArmyCar.transform.position, target3.position);
		dist4=dist4/10.0f;
		dist4=Mathf.Round(dist4);
		
		// The arrow eases toward its target by rotationSpeed * deltaTime each frame; a factor of 1
		// or more snaps it. Cases 7 and 8 need another script to set "Counter1", and any value
		// outside 0–8 leaves the arrow still.
		switch (PlayerPrefs.GetInt ("Counter1")) {
				case 0:
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 1:
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (Cube1.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
		case 2:
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (Cube2.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
		case 3:
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (Cube3.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
		case 4:	
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (Cube4.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
		case 5:
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (Cube5.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
		case 6:
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target1.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
		case 7:
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target2.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
		case 8:
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target3.position - transform.position), rotationSpeed * Time.deltaTime);
						break;
				}
		// The pitch is forced to 10 degrees after the slerp, so the arrow keeps the same tilt
		// whatever the target's height.
		transform.localEulerAngles = new Vector3 (10, transform.localEulerAngles.y, transform.localEulerAngles.z);

	}
	void OnGUI(){
		GUI.skin = ArrowSkin;
		GUI.DrawTexture (new Rect (Screen.width * 0.60f, Screen.height * 0.05f, Screen.width * 0.23f, Screen.height * 0.08f), Distance);
		GUI.Label (new Rect(Screen.width*0.78f,Screen.height*0.063f,Screen.width*0.1f,Screen.height*0.1f),"m",ArrowSkin.customStyles [21]);
		// A "Counter" value outside 0–3 shows the "m" label with no number.
		if (PlayerPrefs.GetInt ("Counter") == 0) {
						GUI.Label (new Rect (Screen.width * 0.74f, Screen.height * 0.063f, Screen.width * 0.1f, Screen.height * 0.1f), dist1.ToString (), ArrowSkin.customStyles [21]);
				} else if (PlayerPrefs.GetInt ("Counter") == 1) {
						GUI.Label (new Rect (Screen.width * 0.74f, Screen.height * 0.063f, Screen.width * 0.1f, Screen.height * 0.1f), dist2.ToString (), ArrowSkin.customStyles [21]);
				} else if (PlayerPrefs.GetInt ("Counter") == 2) {
						GUI.Label (new Rect (Screen.width * 0.74f, Screen.height * 0.063f, Screen.width * 0.1f, Screen.height * 0.1f), dist3.ToString (), ArrowSkin.customStyles [21]);
				} else if (PlayerPrefs.GetInt ("Counter") == 3) {
						GUI.Label (new Rect (Screen.width * 0.74f, Screen.height * 0.063f, Screen.width * 0.1f, Screen.height * 0.1f), dist4.ToString (), ArrowSkin.customStyles [21]);
			}
	}
}
