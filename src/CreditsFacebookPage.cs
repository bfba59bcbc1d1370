/*
 * Opens a fixed Facebook page when the object is clicked, then logs an analytics event.
 */
using UnityEngine;

public class CreditsFacebookPage : MonoBehaviour {
	void OnClick() {
		Application.OpenURL("https://www.facebook.com/pages/Neon-Beat/1000000000000000");
		FlurryAndroid.logEvent("Show: Neon Beat Facebook Page", false);
	}
}
