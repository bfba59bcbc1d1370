/*
 * One level slot on the level-selection screen. A click starts its level if that level is
 * unlocked, and the selection manager swaps its thumbnail with a shrink-and-regrow tween.
 */
using UnityEngine;
using System.Collections;

public class GameLevelSelect : MonoBehaviour {
	public int levelIndex;

	public SpriteRenderer levelSprite;

	void OnClick() {
		// The selection manager sets levelIndex to -1 for a locked slot, which fails the >= 0
		// test, so a click does nothing.
		if(GameLevelManager.GetUnlockedLevelMax() >= levelIndex && levelIndex >= 0) {
			MenuManager.ButtonClicked("LevelSelection");
			BlocksManager.ForceInitLevel(levelIndex);
		} else if (levelIndex == -1) {
			//Locked Message
		}
	}

	public void SetLevelThumbnail(Sprite levelT) {
		levelSprite.gameObject.GetComponent<LevelSelectionImagesTween>().TweenImageReverse();
		StartCoroutine( _ChangeSprite(levelT) );
	}

	IEnumerator _ChangeSprite(Sprite levelT) {
		// Waiting 0.12 s matches the shrink tween, so the sprite changes while the image is scaled
		// to zero.
		yield return new WaitForSeconds(0.12f);
		levelSprite.sprite = levelT;
	}
}
