/*
 * Moves the level-selection screen back one chapter on click. Only if it moved, it plays a hit
 * sound and breaks each child block.
 */
using UnityEngine;

public class GameLevelSelectionPreviousChapter : MonoBehaviour {
	//ChapterHandle

	void OnClick() {
		if(GameLevelSelectionManager.ChapterPrevious()) {
			SoundManager.PlayRandomHitSound();
			//TWeenAnims
			foreach(Transform child in transform) {
				child.gameObject.GetComponent<MenuBlockScript>().OnBreak();
			}
		}
	}
}
