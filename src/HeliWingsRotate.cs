using UnityEngine;

/// <summary>
/// Spins the rotor about its up axis while enabled; enabled with Helitranslate1.
/// </summary>
public class HeliWingsRotate : MonoBehaviour {

	public float rotationSpeed = 1000f;

	void Update () {
		transform.Rotate(0, rotationSpeed * Time.deltaTime, 0);
	}
}
