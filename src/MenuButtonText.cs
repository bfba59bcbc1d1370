/*
 * A click plays a hit sound and passes the object's name to MenuManager.
 */
using UnityEngine;

public class MenuButtonText : MonoBehaviour {
	void OnClick () {
		SoundManager.PlayRandomHitSound();
		MenuManager.ButtonClicked(gameObject.name);
	}
}
