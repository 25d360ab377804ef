using UnityEngine;

/// <summary>
/// Shakes its camera around the rest position while enabled; the level scripts enable it while an
/// explosion plays. Disabled, the camera is back at rest.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float shakeAmount = 0.3f;
	public float shakeSpeed = 40f;
	private Vector3 restPosition;
	private bool shaking;

	void Update () {
		if(!shaking)
		{
			restPosition = transform.localPosition;
			shaking = true;
		}
		float t = Time.time * shakeSpeed;
		transform.localPosition = restPosition + new Vector3(Mathf.Sin(t), Mathf.Sin(t * 1.3f + 1f), 0) * shakeAmount;
	}

	void OnDisable () {
		if(shaking)
		{
			transform.localPosition = restPosition;
			shaking = false;
		}
	}
}
