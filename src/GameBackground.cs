using UnityEngine;

public class GameBackground : MonoBehaviour {
	public UITexture gameBackground;
	
	void OnEnable () {
		// Applies the stored background choice once, when the scene starts.
		gameBackground.material = CustomizationHandler.GetCurrentBackground();
	}
}
