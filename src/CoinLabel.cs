/*
 * Shows ScoreManager's points in a label on start and on each enable; the static UpdateCoinLabel
 * refreshes the label enabled last, or does nothing if none has been.
 */
using UnityEngine;

public class CoinLabel : MonoBehaviour {

	// The label shown last takes the updates.
	public static CoinLabel instance;

	public UILabel amountLabel;

	void Start () {
		_UpdateCoinLabel();
	}

	void OnEnable() {
		instance = this;
		_UpdateCoinLabel();
	}

	public static void UpdateCoinLabel () {
		if (instance) {
			instance._UpdateCoinLabel();
		}
	}

	void _UpdateCoinLabel () {
		amountLabel.text = ScoreManager.GetPoints().ToString();
	}
}
