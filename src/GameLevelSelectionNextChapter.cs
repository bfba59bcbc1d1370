using UnityEngine;

public class GameLevelSelectionNextChapter : MonoBehaviour {
	//ChapterHandle

	void OnClick() {
		bool x = GameLevelSelectionManager.ChapterNext();
		if(x) {
			SoundManager.PlayRandomHitSound();
			//TWeenAnims
			foreach(Transform child in transform) {
				child.gameObject.GetComponent<MenuBlockScript>().OnBreak();
			}
		}
	}
}
