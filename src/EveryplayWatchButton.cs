/*
 * A button that plays back the last gameplay recording when the menu reports one, and otherwise
 * opens the Everyplay screen. The recorded flag is read from MenuManager when the object is
 * enabled. Upload start and completion are logged through handlers added in OnEnable and removed
 * in OnDisable.
 */
using UnityEngine;

public class EveryplayWatchButton : MonoBehaviour {
	bool isVideoRecorded;

	void OnClick() {
		if(isVideoRecorded) {
			Everyplay.SharedInstance.PlayLastRecording();
			FlurryAndroid.logEvent("Show: Everyplay Recorded Video Page", false);
		} else {
			Everyplay.SharedInstance.Show();
			FlurryAndroid.logEvent("Show: Everyplay Page", false);
		}
	}

	void OnEnable() {
		// This is the only place the flag is set, so a recording made while the button stays
		// enabled is not seen until it is enabled again.
		isVideoRecorded = MenuManager.instance.everyplayVideoRecorded;
		Everyplay.SharedInstance.UploadDidComplete += _EveryplayUploadComplete;
		Everyplay.SharedInstance.UploadDidStart += _EveryplayUploadStart;
	}

	/// <summary>
	/// Removing the handlers stops the shared instance from calling this button while disabled, and
	/// keeps the next OnEnable from adding them twice.
	/// </summary>
	void OnDisable() {
		Everyplay.SharedInstance.UploadDidComplete -= _EveryplayUploadComplete;
		Everyplay.SharedInstance.UploadDidStart -= _EveryplayUploadStart;
	}

	void _EveryplayUploadComplete (int videoId) {
		FlurryAndroid.logEvent("Everyplay Upload Complete", false);
	}
	
	void _EveryplayUploadStart (int videoId) {
		FlurryAndroid.logEvent("Everyplay Upload Start", false);
	}
}
