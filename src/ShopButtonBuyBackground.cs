/*
 * Tries to buy the background currently shown in the shop.
 */
using UnityEngine;

public class ShopButtonBuyBackground : MonoBehaviour {
	
	void OnClick() {
		ShopBuyHandler.BuyBackground(CustomizeBackground.GetCurIndex());
	}
}
