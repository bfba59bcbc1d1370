using UnityEngine;

// Updates the in-game sweeper amount
public class SweeperAmountUpdate : MonoBehaviour {

	public static SweeperAmountUpdate instance;

	public UILabel amountLabel;
	private int amount;

	void Awake(){
		instance = this;
	}

	// Get the sweeper amount
	void OnEnable(){
		amount = SweeperManager.SweeperAmount ();
		amountLabel.text = amount.ToString ();
	}

	// Update the sweeper amount
	public static void UpdateSweeperAmount(){
		if (instance) {
			// Reuses OnEnable to read the count again and redraw the label.
			instance.OnEnable ();
		}
	}
}
