/*
 * Builds a tweet from the player's saved totals of blocks broken, diamonds and highest unlocked
 * level, then shares it on click in Turkish or English by system language.
 */
using UnityEngine;

public class CurrentScoreTwitterTweet : MonoBehaviour {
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
		// Reloads the totals so the tweet reflects progress made after the button was enabled.
		OnEnable();

		if(Application.systemLanguage == SystemLanguage.Turkish) {
			postContent = maxLevel + ". bölüme gelene kadar " + blockBreakedTotal + " blok temizledim ve " + coinTotal + " elmas topladım";
		} else {
			postContent = "I cleared " + blockBreakedTotal + " blocks and collected " + coinTotal + " diamonds, until reaching level " + maxLevel + "";
		}
		FlurryAndroid.logEvent("Share On Twitter: Total Score ", false);
		SocialMediaManager.ShareViaTwitter(postContent);
	}
}
