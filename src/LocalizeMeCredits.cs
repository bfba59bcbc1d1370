/*
 * Picks the Turkish or English credits sprite by system language, once at start.
 */
using UnityEngine;

public class LocalizeMeCredits : MonoBehaviour {
	public UISprite creditsSprite;

	void Start() {
		if(Application.systemLanguage == SystemLanguage.Turkish) {
			creditsSprite.spriteName = "CreditsTR";
		} else {
			creditsSprite.spriteName = "CreditsEN";
		}
	}
}
