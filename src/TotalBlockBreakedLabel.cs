/*
 * Shows the all-time count of blocks broken. It refreshes on Start, on enable, and when other code
 * calls the static UpdateAmountLabel.
 */
using UnityEngine;

public class TotalBlockBreakedLabel : MonoBehaviour {

	public static TotalBlockBreakedLabel instance;
	
	public UILabel amountLabel;
	
	void Start () {
		// The instance is set in Start, not Awake, so static updates before then are skipped.
		instance = this;
		_UpdateAmountLabel();
	}
	void OnEnable() {
		_UpdateAmountLabel();	
	}
	
	public static void UpdateAmountLabel () {
		// Skipped when no label exists, so callers need not check.
		if (instance) {
			instance._UpdateAmountLabel();
		}
	}

	void _UpdateAmountLabel () {
		amountLabel.text = ScoreManager.GetTotalBlocksBreaked().ToString();
	}
}
