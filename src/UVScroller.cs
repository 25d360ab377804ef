using UnityEngine;

public class UVScroller : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns a fixed 3.6 degrees per axis each frame, so speed follows frame rate.
		transform.Rotate(new Vector3(3.6f, 3.6f, 3.6f));
	}
}
