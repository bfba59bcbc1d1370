/*
 * Shows the coins gained in the level each time this object is enabled.
 */
using UnityEngine;

public class CoinGainedAtLevel : MonoBehaviour {

	public UILabel coinAmountLabel;
		
	void OnEnable() {
		coinAmountLabel.text = GameManager.GetCoinGainedAtLevel().ToString();
	}
}
