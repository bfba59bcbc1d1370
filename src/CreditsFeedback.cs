/*
 * Opens the device's mail composer with a prefilled address and subject on click, then logs the
 * event.
 */
using UnityEngine;

public class CreditsFeedback : MonoBehaviour {
	void OnClick() {
		Application.OpenURL("mailto:support@studio.example?subject=NeonbeatFeedback");
		FlurryAndroid.logEvent("Show: Feedback Mail Composer", false);
	}
}
