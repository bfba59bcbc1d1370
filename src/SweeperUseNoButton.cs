/*
 * Declining the sweeper logs the choice and swaps the use pane back for the game-over pane.
 */
using UnityEngine;

public class SweeperUseNoButton: MonoBehaviour {

	public GameObject GameOverPane;
	public GameObject SweeperUsePane;

	void OnClick () {
		FlurryAndroid.logEvent ("GameOver -> Sweeper Use Pane -> Sweeper Not Used", false);
		GameOverPane.SetActive (true);
		SweeperUsePane.SetActive (false);
	}
}
