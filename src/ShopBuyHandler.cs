/*
 * Carries out shop purchases. When points cover the price, it deducts them, records ownership,
 * selects the item and refreshes the coin label. Otherwise the call does nothing.
 */
using UnityEngine;

public class ShopBuyHandler : MonoBehaviour {

	public static ShopBuyHandler instance;
	
	void Awake () {
		instance = this;
	}
	
	public static void BuyBall (int index) {
		instance._BuyBall(index);
	}
	
	void _BuyBall (int index) {
		int price = CustomizeBall.GetBallPrice(index);
		// A price equal to the points is accepted. For example, 12000 points buying a 10000 ball
		// leaves 2000.
		if ( ScoreManager.GetPoints() >= price ) {
			ScoreManager.LosePoints(price);
			CustomizationHandler.BoughtBall(index);
			CustomizationHandler.SetBall(index);
			CoinLabel.UpdateCoinLabel();
		}
	}
	
	public static void BuyBackground (int index) {
		instance._BuyBackground(index);
	}
	
	void _BuyBackground (int index) {
		int price = CustomizeBackground.GetBackgroundPrice(index);
		// Background prices come from CustomizeBackground, so that shop must have an instance.
		if ( ScoreManager.GetPoints() >= price ) {
			ScoreManager.LosePoints(price);
			CustomizationHandler.BoughtBackground(index);
			CustomizationHandler.SetBackground(index);
			CoinLabel.UpdateCoinLabel();
		}
	}
}
