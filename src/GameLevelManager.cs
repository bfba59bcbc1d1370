/*
 * Loads every level grid and its time limit from a text resource once in Awake, then keeps the
 * current level index that the other static calls read. LoadNextLevel sets up the current level's
 * arena and state over two frames before play starts. NextLevel advances the index and stores the
 * highest level reached in player prefs.
 */
using UnityEngine;
using System.Collections;

public class GameLevelManager : MonoBehaviour {

	public static GameLevelManager instance;

	public MiniBallSpawner miniBallSpawner;
	public UnlockedBonusAtLevel unlockedBonusAtLevel;

	// Levels.txt: one block a level, blank lines between; the time limit in ticks, then a line of
	// cells a row (0 empty, 1 normal, 2 yellow, 3 orange)
	private int[][,] levels;
	private int[] timeLimits;
	private int currentLevel;

	private const string id = "UnlockedLevelMax";

	void Awake() {
		instance = this;
		_LoadLevels();
	}

	void _LoadLevels() {
		// Carriage returns are dropped and the ends trimmed, so splitting on a blank line also
		// works with Windows line endings.
		string text = (Resources.Load("Levels") as TextAsset).text.Replace("\r", "").Trim();
		string[] blocks = text.Split(new string[] {"\n\n"}, System.StringSplitOptions.None);
		levels = new int[blocks.Length][,];
		timeLimits = new int[blocks.Length];
		for(int l = 0; l < blocks.Length; l++) {
			string[] lines = blocks[l].Split('\n');
			timeLimits[l] = int.Parse(lines[0]);
			// The width comes from the first grid row, so every row must be that long; e.g. the
			// block "300\n0110\n1221" gives a limit of 300 and a 2 by 4 grid whose second row is
			// 1, 2, 2, 1.
			levels[l] = new int[lines.Length - 1, lines[1].Length];
			for(int r = 1; r < lines.Length; r++) {
				for(int c = 0; c < lines[r].Length; c++) {
					levels[l][r - 1, c] = lines[r][c] - '0';
				}
			}
		}
	}

	public static int GetCurrentLevelIndex() {
		return instance.currentLevel;
	}

	public static void SetLevel(int level) {
		instance.currentLevel = level;
	}

	public static int[,] GetCurrentLevel() {
		return instance.levels[instance.currentLevel];
	}

	public static int[,] GetLevelWithIndex(int level) {
		return instance.levels[level];
	}

	public static int GetTimeLimitForLevel() {
		return instance.timeLimits[instance.currentLevel];
	}

	public static int GetBlockCountForLevel() {
		int count = 0;
		foreach(int cell in GetCurrentLevel()) {
			// Every nonzero cell counts, so all block kinds count alike.
			if(cell > 0) {
				count++;
			}
		}
		return count;
	}

	public static int GetUnlockedLevelMax() {
		return CryptoPlayerPrefs.GetInt(id, 0);
	}

	public static void NextLevel() {
		instance._NextLevel();
	}

	void _NextLevel() {
		// The last level is replayed once cleared.
		if(currentLevel < levels.Length - 1) {
			currentLevel++;
		}
		// Only a new highest level is stored, so replaying an earlier level never lowers the
		// unlocked maximum.
		if(currentLevel > GetUnlockedLevelMax()) {
			CryptoPlayerPrefs.SetInt(id, currentLevel);
			CryptoPlayerPrefs.Save();
		}
	}

	public static void LoadNextLevel() {
		instance.StartCoroutine(instance._LoadNextLevel());
	}

	// Called in the frame the game screen is shown, so the ball's Start and the clock's Start
	// run before the level is set up.
	IEnumerator _LoadNextLevel() {
		yield return null;
		BlocksManager.CreateArena();
		GameManager.GetBlockCount();
		GameTimeManager.ResetTimeLimitForLevel();
		PlayerBehaviour.ResetBonuses();
		PlayerBehaviour.ResetBonusFireball();
		SoundAnalyzer.DisableSlowMo();
		SoundManager.SetRandomSoundSet();
		SoundManager.SetSounds(true);
		TutorialScript.ToggleTutorial(false, currentLevel);
		TutorialScript.ToggleTutorial(true, currentLevel);
		unlockedBonusAtLevel.Activate(currentLevel);
		yield return null;
		GameStateManager.PlayState();
		GameTimeManager.ShouldCountDown(true);
		PlayerBehaviour.InitializingLevel(false);
	}

	public static void DestroyMiniballs() {
		// Enumerating a Transform walks its children, so this destroys every object under the
		// spawner.
		foreach(Transform miniBall in instance.miniBallSpawner.transform) {
			Destroy(miniBall.gameObject);
		}
	}
}
