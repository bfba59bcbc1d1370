/*
 * Pauses the ball each time this object becomes active.
 */
using UnityEngine;

public class ToggleBallPause : MonoBehaviour {

	void OnEnable () {
		PlayerBehaviour.TogglePauseBall (true);
	}
}
