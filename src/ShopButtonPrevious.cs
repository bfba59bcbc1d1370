/*
 * Moves the ball or background shop back one item, using the target chosen by name in Start. When
 * the shop actually moved, it plays a hit sound and breaks each child block.
 */
using UnityEngine;

public class ShopButtonPrevious : MonoBehaviour {
	public GameObject buttonHandler;
	CustomizeBall ballsHandler;
	CustomizeBackground backgroundsHandler;

	void Start () {
		// The name must be exactly CustomizeBalls or CustomizeBackground; otherwise nothing moves.
		if (buttonHandler.name ==	"CustomizeBalls") {
			ballsHandler = buttonHandler.GetComponent<CustomizeBall>();
		}
		else if (buttonHandler.name == "CustomizeBackground") {
			backgroundsHandler = buttonHandler.GetComponent<CustomizeBackground>();	
		}
	}

	void OnClick() {
		bool moved = false;
		
		if (ballsHandler) {
			moved = CustomizeBall.PreviousBall();
		}
		else if (backgroundsHandler) { 
			moved = CustomizeBackground.PreviousBackground();
		}

		if( moved ) {
			SoundManager.PlayRandomHitSound();
			// Make all blocks to blow away while running from right to left.
			foreach(Transform block in transform) {
				block.gameObject.GetComponent<MenuBlockScript>().OnBreak();
			}
		}
		// Runs whether or not the shop moved.
		CoinLabel.UpdateCoinLabel();
	}
}
