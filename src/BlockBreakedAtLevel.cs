/*
 * Shows the number of blocks broken in the level each time this object is enabled.
 */
using UnityEngine;

public class BlockBreakedAtLevel : MonoBehaviour {

	public UILabel blockAmountLabel;

	void OnEnable() {
		blockAmountLabel.text = GameManager.GetBlockBreakedAtLevel().ToString();
	}
}
