/*
 * Drives the level-selection screen, which is paged by chapter. A single static instance tracks
 * the current chapter and fills each level slot with its level index and thumbnail, or with a
 * locked placeholder. It also shows one indicator mark per chapter. The chapter buttons call
 * ChapterNext and ChapterPrevious, which change the chapter and refresh the slots, the marks and
 * the arrows. The highest unlocked level is read again each time the object is enabled.
 */
using UnityEngine;

public class GameLevelSelectionManager : MonoBehaviour {
	public static GameLevelSelectionManager instance;

	int chapter;
	int chapterMax;
	int levelMax;

	public GameObject chapterSelectorNext;
	public GameObject chapterSelectorPrevious;

	public Sprite levelThumbnailLocked;
	public Sprite[] levelThumbnails;
	public GameLevelSelect[] levelSelector;

	public GameObject markLevelSelectionPrefab;
	public Sprite markLevelSelection;
	public Sprite markLevelSelectionCurrent;
	SpriteRenderer[] marks;
	float markStartingPointX;
	float markSpace = 0.055f;

	void Awake() {
		instance = this;
		// Chapters run from 0 to chapterMax, so there are five chapters and five marks.
		chapterMax = 4;

		marks = new SpriteRenderer[chapterMax + 1];
		_CreateMarks();
	}

	void OnEnable() {
		levelMax = GameLevelManager.GetUnlockedLevelMax();
		_UpdateLevelSelectors();
	}

	void _CreateMarks() {
		// Unset array elements are null, so the marks are instantiated only once.
		if(!marks[0]) {	//Marks hasn't been created yet
			if(chapterMax + 1 == 0) {
				markStartingPointX = -1 * (markSpace / 2 + ((chapterMax - 2f) / 2f * markSpace));
			} else {
				// With chapterMax 4 and markSpace 0.055, the start is -0.11, so the marks sit at
				// -0.11, -0.055, 0, 0.055 and 0.11, centred on x = 0.
				markStartingPointX = -1 * (chapterMax / 2f) * markSpace;
			}

			for(int i = 0; i <= chapterMax; i++) {
				marks[i] =
					( Instantiate(markLevelSelectionPrefab,
					new Vector3(markStartingPointX + i * markSpace, -0.48f, -1),
					Quaternion.identity) as GameObject).GetComponent<SpriteRenderer>();
	
				marks[i].transform.parent = transform;
			}
		}
		_UpdateMarks();
	}

	void _UpdateMarks() {
		for(int i = 0; i <= chapterMax; i++) {
			marks[i].sprite = markLevelSelection;
		}
		// The chapter is used directly as an array index, so it must stay within 0..chapterMax;
		// the next and previous methods keep it there.
		marks[chapter].sprite = markLevelSelectionCurrent;
	}

	//CHAPTER HANDLING
	
	public static bool ChapterNext() {
		return instance._ChapterNext();
	}

	/// <summary>
	/// Returns whether the chapter actually changed; the chapter buttons play their feedback only
	/// when it did.
	/// </summary>
	bool _ChapterNext() {
		if(chapter < chapterMax) {
			chapter++;
			_UpdateLevelSelectors();
			return true;
		}
		return false;
	}

	public static bool ChapterPrevious() {
		return instance._ChapterPrevious();
	}

	bool _ChapterPrevious() {
		if(chapter > 0) {
			chapter--;
			_UpdateLevelSelectors();
			return true;
		}
		return false;
	}

	void _UpdateLevelSelectors() {
		_UpdateMarks();

		for(int i = 0; i < levelSelector.Length; i++) {
			// Each chapter covers 12 consecutive levels: in chapter 2, slot 3 shows level 27.
			int curLevel = 12 * chapter + i;
			// Slots past the highest unlocked level get index -1 and the locked thumbnail.
			// levelThumbnails needs an entry for every unlocked level index.
			if(curLevel <= levelMax) {
				levelSelector[i].levelIndex = curLevel;
				levelSelector[i].SetLevelThumbnail(levelThumbnails[curLevel]);
			} else {
				levelSelector[i].levelIndex = -1;
				levelSelector[i].SetLevelThumbnail(levelThumbnailLocked);
			}
		}

		// Hides the previous arrow on the first chapter and the next arrow on the last.
		if(chapter == 0) {
			chapterSelectorPrevious.SetActive(false);
		} else {
			chapterSelectorPrevious.SetActive(true);
		}
		
		if(chapter == chapterMax) {
			chapterSelectorNext.SetActive(false);
		} else {
			chapterSelectorNext.SetActive(true);
		}
	}
}
