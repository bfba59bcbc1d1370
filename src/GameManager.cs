using UnityEngine;

/// <summary>
/// Tracks per-level blocks, diamonds and a four-second block break rate, and advances the level
/// when the block count reaches zero.
/// </summary>
public class GameManager : MonoBehaviour {
	//STATIC VARIABLES
	private static GameManager instance;
	public static GameManager Instance {
		get {return instance;}
	}

	//GAINED ACCORDING TO LEVEL
	int coinGainedAtLevel;
	int blockBreakedAtLevel;				//This variable is kept for seeing how many blocks have we cleared in current level
	int[] blockBreakedBySecond;
	int blockBreakRate;						//Block Break Rate = blocks/seconds

	//NEWLY ADDED VARIABLES
	public GameObject player;

	public int blockCount;

	void Awake() {
		if(instance == null)
			instance = this;

		EventManager.GameStart += ResetGame;
		EventManager.GameOver += StopTime;
	}

	void OnDestroy() {
		EventManager.GameStart -= ResetGame;
		EventManager.GameOver -= StopTime;
	}

	void OnEnable() {
		_GetBlockCount();
	}

	// Use this for initialization
	float lastTime;
	float timeInterval = 1f;
	void Start() {
		lastTime = Time.time;
		// Four one-second buckets; the last one collects breaks in the current second.
		blockBreakedBySecond = new int[4];
		blockBreakedAtLevel = 0;
		_GetBlockCount();
	}
	
	// Update is called once per frame
	void Update () {
		//Block Break Rate Calculate
		if(lastTime + timeInterval < Time.time) {
			lastTime = Time.time;
			blockBreakedBySecond[0] = blockBreakedBySecond[1];
			blockBreakedBySecond[1] = blockBreakedBySecond[2];
			blockBreakedBySecond[2] = blockBreakedBySecond[3];
			blockBreakedBySecond[3] = 0;

			calculateBlockBreakRate();
		}
	}

	//INITIALIZATION MANAGEMENT
	public static void CoinGainedAtLevel(int gain) {		//Diamonds at level
		instance.coinGainedAtLevel += gain;
	}
	public static int GetCoinGainedAtLevel() {
		return instance.coinGainedAtLevel;
	}
	public static int GetBlockBreakedAtLevel() {	//For the game over screen
		// Returns -1 when no GameManager exists, so callers can tell missing data from zero.
		if(instance) {
			return instance.blockBreakedAtLevel;
		} else {
			return -1;
		}
	}
	public static void GetBlockCount() {
		instance._GetBlockCount();
	}
	void _GetBlockCount() {
		blockCount = GameLevelManager.GetBlockCountForLevel();
	}
	void StopTime() {
		Time.timeScale = 0;
	}
	void ResetGame() {
		// Points gravity straight down again while keeping its strength.
		Physics.gravity = Vector3.down * Physics.gravity.magnitude;
	}

	//BLOCK BREAK RATE MANAGEMENT
	public static void ResetBlockBreakRate() {
		instance._ResetBlockBreakRate();
	}
	void _ResetBlockBreakRate() {
		blockBreakRate = 0;
	}

	void calculateBlockBreakRate() {
		blockBreakRate = 0;
		for(int i = 0; i < 4; i++) {
			blockBreakRate += blockBreakedBySecond[i];
		}
	}

	//LEVEL&SCORE UPDATES
	public static void ResetGainedAtLevelValues() {
		if(instance) {
			instance._ResetGainedAtLevelValues();
		}
	}
	
	void _ResetGainedAtLevelValues() {
		blockBreakedAtLevel = 0;
		coinGainedAtLevel = 0;
	}

	public static void BlockBreaked() {
		instance._BlockBreaked();
	}

	//When a block breaks
	void _BlockBreaked() {
		
		//BlockBreakRate
		calculateBlockBreakRate();
		// The rate is summed before this break is counted, so it lags by one block until the next
		// tick.
		blockBreakedBySecond[3]++;

		blockBreakedAtLevel++;
		// Each block is worth ten diamonds.
		coinGainedAtLevel += 10;

		blockCount--;

		// The playing-state check stops two breaks in the same moment from finishing the level
		// twice, since _NextLevel leaves the playing state.
		if(blockCount <= 0 && GameStateManager.GetGameState() == GameStateManager.State.playing) {	//This if checks for the blocks to end not 2x at a time!
			ScoreManager.AddNewBlocksBreakedToPP(GetBlockBreakedAtLevel());
			ScoreManager.AddTotalScoreToPP(GetCoinGainedAtLevel());
			_ResetGainedAtLevelValues();

			//Send Level Times WebSender
			_SendLevelTimeData();

			_NextLevel();
		}
	}

	void _SendLevelTimeData() {
		WebLevelTimeSender.GetLevelCompleteTime(GameLevelManager.GetCurrentLevelIndex(), GameTimeManager.GetTimeElapsed());
	}

	void _NextLevel() {
		// The state changes first so that breaks during the level swap cannot trigger another
		// level change.
		GameStateManager.LevelChangingState();
		GameLevelManager.NextLevel();
		BlocksManager.InitLevel();
		_GetBlockCount();
	}

	public static void CheckIfNextLevel() {
		instance._CheckIfNextLevel();
	}
	void _CheckIfNextLevel() {
		if(blockCount <= 0 && GameStateManager.GetGameState() == GameStateManager.State.playing) {
			_NextLevel();
		}
	}

	public static int GetBlockBreakRate() {
		if(instance) {
			return instance._GetBlockBreakRate();
		} else {
			return -1;
		}
	}

	int _GetBlockBreakRate() {
		return blockBreakRate;
	}

	public static int GetBlockLeft() {
		return instance.blockCount;
	}
}
