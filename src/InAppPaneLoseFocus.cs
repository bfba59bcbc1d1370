/*
 * Hides both in-app purchase panes when the object is clicked.
 */
using UnityEngine;

public class InAppPaneLoseFocus : MonoBehaviour {
	public GameObject InAppPaneSweepers;
	public GameObject InAppPaneDiamonds;

	void OnClick() {
		InAppPaneSweepers.SetActive(false);
		InAppPaneDiamonds.SetActive(false);
	}
}
