using UnityEngine;

/// <summary>
/// Flies the helicopter away, up and forward at a fixed speed, while enabled; the level scripts
/// enable it at the finale.
/// </summary>
public class Helitranslate1 : MonoBehaviour {

	public float upSpeed = 5f;
	public float forwardSpeed = 20f;

	void Update () {
		transform.Translate(0, upSpeed * Time.deltaTime, forwardSpeed * Time.deltaTime);
	}
}
