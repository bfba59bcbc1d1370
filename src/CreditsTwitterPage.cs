/*
 * Opens a fixed Twitter profile page on click and logs an analytics event.
 */
using UnityEngine;

public class CreditsTwitterPage : MonoBehaviour {
	void OnClick() {
		Application.OpenURL("https://twitter.com/ExampleStudio");
		FlurryAndroid.logEvent("Show: Syritia Twitter Page", false);
	}
}
