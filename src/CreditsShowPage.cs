/*
 * Opens the URL set on the component when clicked, and logs an analytics event whose name depends
 * on the clicked object's name.
 */
using UnityEngine;

public class CreditsShowPage : MonoBehaviour {
	public string url;

	void OnClick() {
		Application.OpenURL(url);
		if(gameObject.name == "GFIcon") {
			FlurryAndroid.logEvent("Show: GF Page", false);
		} else if(gameObject.name == "DesignLevelButton") {
			FlurryAndroid.logEvent("Show: Design Level Page", false);
		} else {
			// Any other object name is put into the event text as a profile link name.
			FlurryAndroid.logEvent("Show: " + gameObject.name + " LinkedIn Page", false);
		}
	}
}
