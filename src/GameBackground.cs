using UnityEngine;

public class GameBackground : MonoBehaviour {
	public UITexture gameBackground;
	
	void OnEnable () {
		// Applies the stored background choice each time the game screen is shown.
		gameBackground.material = CustomizationHandler.GetCurrentBackground();
	}
}
