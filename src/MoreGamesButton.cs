/*
 * Opens a fixed games web page on click and logs an analytics event.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {
	void OnClick() {
		Application.OpenURL("http://www.studio.example/games/");
		FlurryAndroid.logEvent("Show: Syritia More Games Page", false);
	}
}
