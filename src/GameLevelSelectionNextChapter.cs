/*
 * Moves the level-selection screen forward one chapter on click. Only if it moved, it plays a hit
 * sound and breaks each child block.
 */
using UnityEngine;

public class GameLevelSelectionNextChapter : MonoBehaviour {
	//ChapterHandle

	void OnClick() {
		if(GameLevelSelectionManager.ChapterNext()) {
			SoundManager.PlayRandomHitSound();
			//TWeenAnims
			foreach(Transform child in transform) {
				child.gameObject.GetComponent<MenuBlockScript>().OnBreak();
			}
		}
	}
}
