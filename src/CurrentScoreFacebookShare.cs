/*
 * Builds a Facebook post from the player's saved totals of blocks broken, diamonds and highest
 * unlocked level, then shares it on click in Turkish or English by system language.
 */
using UnityEngine;

public class CurrentScoreFacebookShare : MonoBehaviour {
	int blockBreakedTotal;
	int coinTotal;
	int maxLevel;
	
	string postContent;
	
	void OnEnable() {
		blockBreakedTotal = ScoreManager.GetTotalBlocksBreaked();
		coinTotal = ScoreManager.GetTotalScore();
		maxLevel = GameLevelManager.GetUnlockedLevelMax();
	}
	
	void OnClick() {
		// Calling OnEnable again reloads the totals, so the post reflects progress made after the
		// button was enabled.
		OnEnable();
		
		// Every system language other than Turkish gets the English text.
		if(Application.systemLanguage == SystemLanguage.Turkish) {
			postContent = maxLevel + ". bölüme gelene kadar " + blockBreakedTotal + " blok temizledim ve " + coinTotal + " elmas topladım. #neonbeat";
		} else {
			postContent = "I cleared " + blockBreakedTotal + " blocks and collected " + coinTotal + " diamonds, until reaching level " + maxLevel + " #neonbeat";
		}
		FlurryAndroid.logEvent("Share On Facebook: Total Score ", false);
		SocialMediaManager.ShareViaFacebook(postContent);
	}
}
