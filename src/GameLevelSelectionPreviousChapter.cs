using UnityEngine;

public class GameLevelSelectionPreviousChapter : MonoBehaviour {
	//ChapterHandle

	void OnClick() {
		bool x = GameLevelSelectionManager.ChapterPrevious();
		if(x) {
			SoundManager.PlayRandomHitSound();
			//TWeenAnims
			foreach(Transform child in transform) {
				child.gameObject.GetComponent<MenuBlockScript>().OnBreak();
			}
		}
	}
}
