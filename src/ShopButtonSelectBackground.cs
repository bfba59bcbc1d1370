/*
 * Makes the shown background active, but only when the player owns it.
 */
using UnityEngine;

public class ShopButtonSelectBackground : MonoBehaviour {
	
	void OnClick() {
		if (CustomizationHandler.isBackgroundOwned(CustomizeBackground.GetCurIndex())) {
			CustomizationHandler.SetBackground( CustomizeBackground.GetCurIndex() );
		}
	}
}
