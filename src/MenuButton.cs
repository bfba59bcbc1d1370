/*
 * Shows its children on enable. A click plays a hit sound, breaks and hides each child, then
 * reports the object's name to MenuManager.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	void OnEnable () {
		foreach(Transform element in transform)
			element.gameObject.SetActive(true);
		
	}
	
	void OnClick () {
		SoundManager.PlayRandomHitSound();
		
		foreach(Transform element in transform) {
			element.gameObject.GetComponent<MenuBlockScript>().OnBreak();
			element.gameObject.SetActive(false);
		}
		
		MenuManager.ButtonClicked(gameObject.name);
	}
}
