/*
 * Accepting spends a sweeper, logs the event with the 1-based level number (index 0 logs level 1),
 * hides the pane and unpauses the ball.
 */
using UnityEngine;

public class SweeperUseYesButton : MonoBehaviour {

	public GameObject SweeperUsePane;

	void OnClick () {
		SweeperManager.SweeperUse ();
		FlurryAndroid.logEvent ("GameOver -> Sweeper Use Pane -> Sweeper Used", false);
		string flurryEvent = "Sweeper Used On Level " + (GameLevelManager.GetCurrentLevelIndex() + 1);
		FlurryAndroid.logEvent (flurryEvent, false);
		SweeperUsePane.SetActive (false);
		PlayerBehaviour.TogglePauseBall (false);
	}
}
