/*
 * Click handler that holds a reference to an in-app purchase pane; a click does nothing.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {
	public GameObject InAppPane;

	void OnClick() {
	}
}
