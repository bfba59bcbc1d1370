/*
 * Shares on Facebook the blocks cleared and diamonds collected in the current level, in Turkish or
 * English.
 */
using UnityEngine;

public class GameOverShareFacebook : MonoBehaviour {
	int blockBreaked;
	int coinGained;

	string postContent;

	void OnEnable() {
		// Read when enabled, not at click time; the block count is -1 when no GameManager instance
		// exists.
		blockBreaked = GameManager.GetBlockBreakedAtLevel();
		coinGained = GameManager.GetCoinGainedAtLevel();
	}

	void OnClick() {
		if(Application.systemLanguage == SystemLanguage.Turkish) {
			postContent = blockBreaked + " blok temizledim ve " + coinGained + " elmas topladım. #neonbeat";
		} else {
			postContent = "I cleared " + blockBreaked + " blocks and collected " + coinGained + " diamonds. #neonbeat";
		}

		SocialMediaManager.ShareViaFacebook(postContent);
	}
}
