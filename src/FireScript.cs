using UnityEngine;

/// <summary>
/// A burning fire. CanControlScript sets paused on its pause, game-over and level-complete menus
/// and clears it on Resume; the fire's sound is muted while paused.
/// </summary>
public class FireScript : MonoBehaviour {

	public static bool paused;

	void Start () {
		paused = false;
	}

	void Update () {
		audio.mute = paused;
	}
}
