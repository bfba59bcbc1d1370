/*
 * Makes the shown ball active only if it is owned.
 */
using UnityEngine;

public class ShopButtonSelectBall : MonoBehaviour {
	
	void OnClick() {
		if (CustomizationHandler.isBallOwned(CustomizeBall.GetCurIndex())) {
			CustomizationHandler.SetBall( CustomizeBall.GetCurIndex() );
		}
	}
}
