/*
 * Chooses the Turkish or English credits sprite by system language at start, and gives each one
 * its own fixed width and height.
 */
using UnityEngine;

public class LocalizeMeCreditsGF : MonoBehaviour {
	public UISprite creditsSprite;

	void Start() {
		if(Application.systemLanguage == SystemLanguage.Turkish) {
			creditsSprite.spriteName = "CreditsGF_TR";
			creditsSprite.height = 59;
			creditsSprite.width = 140;
		} else {
			creditsSprite.spriteName = "CreditsGF_EN";
			creditsSprite.height = 66;
			creditsSprite.width = 200;
		}
	}
}
