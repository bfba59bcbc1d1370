/*
 * Moves either the ball shop or the background shop to its next item, depending on which handler
 * it was set up with. On a successful move, it plays a hit sound and breaks its child blocks.
 */
using UnityEngine;

public class ShopButtonNext : MonoBehaviour {
	public GameObject buttonHandler;
	CustomizeBall ballsHandler;
	CustomizeBackground backgroundsHandler;
	
	void Start () {
		// The handler is chosen by GameObject name; any other name leaves both null, so clicks
		// only refresh the coin label.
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
			moved = CustomizeBall.NextBall();
		}
		else if (backgroundsHandler) { 
			moved = CustomizeBackground.NextBackground();
		}
		
		if( moved ) {
			SoundManager.PlayRandomHitSound();
			// Make all blocks to blow away while running from right to left.
			foreach(Transform block in transform) {
				block.gameObject.GetComponent<MenuBlockScript>().OnBreak();
			}
		}
		CoinLabel.UpdateCoinLabel();
	}

}
