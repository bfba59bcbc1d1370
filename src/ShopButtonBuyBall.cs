/*
 * Buys the shown ball, then redraws it so the buttons reflect ownership.
 */
using UnityEngine;

public class ShopButtonBuyBall : MonoBehaviour {
	
	void OnClick() {
		ShopBuyHandler.BuyBall(CustomizeBall.GetCurIndex());
		CustomizeBall.SetBall(CustomizeBall.GetCurIndex());
	}
}
