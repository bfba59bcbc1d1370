/*
 * Game-over sweeper button: shows the stored count and opens the purchase pane when none are left,
 * otherwise swaps the game-over pane for the use pane, logging each choice.
 */
using UnityEngine;

public class SweeperButton : MonoBehaviour {

	public GameObject InAppPane;
	public GameObject SweeperUsePane;
	public GameObject GameOverPane;
	
	private int amount;

	public UILabel amountLabel;

	void OnEnable(){
		amount = SweeperManager.SweeperAmount ();
		amountLabel.text = amount.ToString ();
	}

	void OnClick () {
		// The count is cached at enable time and read again by FixedUpdate when it changes.
		if (amount <= 0) {
			InAppPane.SetActive (true);
			FlurryAndroid.logEvent ("GameOver -> Sweeper Buy Panel", false);
		} else {
			GameOverPane.SetActive (false);
			SweeperUsePane.SetActive (true);
			FlurryAndroid.logEvent ("GameOver -> Sweeper Use Panel", false);
			
		}
	}

	void FixedUpdate () {
		if (amount != SweeperManager.SweeperAmount ()) {
			// Calling OnEnable reloads amount, so this branch runs once per change.
			OnEnable ();
			SweeperAmountUpdate.UpdateSweeperAmount();
		}
	}
}
