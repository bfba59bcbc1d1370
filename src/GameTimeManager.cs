/*
 * Runs the level countdown and draws it as up to three digit sprites. Each SoundAnalyzer.TimeTick
 * event decrements the static timeLeft while counting is on, and shows the game over pane once
 * time runs out during play. Pause and resume toggle the pause pane, the player's input state and
 * the countdown, and fade the digits. timeLeft is static, so GainTime works without the instance,
 * while the other static wrappers need the instance set in Awake.
 */
using UnityEngine;
using System.Collections;

public class GameTimeManager : MonoBehaviour {
	
	// Panes
	public GameObject GameOverPane;
	public GameObject PausePane;
	
	// Time variables
	int timeElapsed;
	int timeRemaining;
	bool countDown;
	float currentTime;
	/// <summary>
	/// Counted in TimeTick events, not frames; GainTime and ContinueWithSweeper add to it directly.
	/// </summary>
	static float timeLeft;
	
	static GameTimeManager instance;
	
	/// <summary>
	/// Used by Start: after the level reset, timeLeft is set to this value, 99, and the reset still
	/// clears timeElapsed.
	/// </summary>
	int timeLimit = 99;
	
	//Time Digits
	public Sprite[] numbers;
	public SpriteRenderer digitFirstRenderer;
	public SpriteRenderer digitSecondRenderer;
	public SpriteRenderer digitThirdRenderer;
	int digitFirst;
	int digitSecond;
	int digitThird;
	
	void Awake() {
		instance = this;
	}
	
	void Start () {
		countDown = false;
		ResetTimeLimitForLevel();
		timeLeft = timeLimit;
	}
	
	void OnEnable() {
		// Rerunning Start on every enable gives each activation a fresh countdown. Subscribing
		// here and unsubscribing in OnDisable keeps the handler from being added twice.
		Start();
		SoundAnalyzer.TimeTick += TimeTickAction;	
	}
	
	void OnDisable() {
		SoundAnalyzer.TimeTick -= TimeTickAction;	
	}
	
	public static void PauseGame() {
		instance._PauseGame();
	}
	
	void _PauseGame() {
		PausePane.SetActive(true);
		// Passing true to InitializingLevel stops the ball during the pause; resume passes false.
		PlayerBehaviour.InitializingLevel(true);
		_ShouldCountDown(false);
	}
	
	public static void ResumeGame() {
		instance._ResumeGame();
	}
	
	void _ResumeGame() {
		PausePane.SetActive(false);
		PlayerBehaviour.InitializingLevel(false);
		GameStateManager.PlayState();
		_ShouldCountDown(true);
	}
	
	public static void ContinueWithSweeper() {
		instance._ContinueWithSweeper();
	}
	
	void _ContinueWithSweeper() {
		_ResumeGame();
		GameOverPane.SetActive(false);
		// Adds 50 ticks on top of whatever remained, usually 0 after a game over.
		timeLeft+=50;
	}

	void _ShowGameOverPane() {
		GameOverPane.SetActive(true);
		PlayerBehaviour.InitializingLevel(true);
	}
	
	public static void ResetTimeLimitForLevel() {
		instance._ResetTimeLimitForLevel();
	}

	void _ResetTimeLimitForLevel() {
		timeLeft = GameLevelManager.GetTimeLimitForLevel();
		timeElapsed = 0;
	}
	
	public static void ShouldCountDown(bool cd) {
		instance._ShouldCountDown(cd);
	}
	
	void _ShouldCountDown(bool cd)	{
		// Stopping fades the digits out, and starting fades them back to 0.275 alpha.
		if (cd == false) {
			// tween the number alphas
			StartCoroutine(TweenDigitsAlpha(digitFirstRenderer, true));
			StartCoroutine(TweenDigitsAlpha(digitSecondRenderer, true));
			StartCoroutine(TweenDigitsAlpha(digitThirdRenderer, true));
		}
		else if (cd == true) {
			StartCoroutine(TweenDigitsAlpha(digitFirstRenderer, false));
			StartCoroutine(TweenDigitsAlpha(digitSecondRenderer, false));
			StartCoroutine(TweenDigitsAlpha(digitThirdRenderer, false));
		}
		
		countDown = cd;
	}
	
	// tween alphas from dim to super dim for showing blur effect
	IEnumerator TweenDigitsAlpha(SpriteRenderer sr, bool shouldDecAlpha) {
		// Steps t through 0, 0.2, 0.4, 0.6, 0.8 and 1.0, six steps, ending because 1.2 is not
		// below 1.1; each step waits at least one frame.
		float tweenAmount = 0f;
		while (tweenAmount < 1.1f) {
			if (shouldDecAlpha == true) {
				sr.color = new Color(1f, 1f, 1f, Mathf.Lerp(0.275f, 0f, tweenAmount));
			}
			else {
				sr.color = new Color(1f, 1f, 1f, Mathf.Lerp(0f, 0.275f, tweenAmount));
			}
			tweenAmount += 0.2f;
			
	        yield return new WaitForSeconds(0.001f);
		}
	}
	
	public static void ClearTimeDigits() {
		instance._ClearTimeDigits();
	}
	
	/// <summary>
	/// Only blanks the sprites; the next tick redraws them from timeLeft.
	/// </summary>
	void _ClearTimeDigits() {
		digitFirstRenderer.sprite = null;
		digitSecondRenderer.sprite = null;
		digitThirdRenderer.sprite = null;
		
		digitFirst = 0;
		digitSecond = 0;
		digitThird = 0;
			
	}
	
	void TimeTickAction() {
		if (countDown) {
			// Decrements first, then draws. For example, 126 becomes 125, which splits into the
			// digits 5, 2 and 1 at x = 0.8, 0 and -0.8.
			if (timeLeft > 0) {
				timeLeft--;
				timeElapsed++;
				
				digitFirst = (int)(timeLeft % 10f);
				digitSecond = (int)(timeLeft / 10f % 10f);
				digitThird = (int)(timeLeft / 100f);
				
				if (digitThird > 0) {
					digitFirstRenderer.sprite = numbers[digitFirst];
					digitFirstRenderer.transform.position = new Vector3(0.8f, 0f, 0f);
					digitSecondRenderer.sprite = numbers[digitSecond];
					digitSecondRenderer.transform.position = new Vector3(0f, 0f, 0f);
					digitThirdRenderer.sprite = numbers[digitThird];
					digitThirdRenderer.transform.position = new Vector3(-0.8f, 0f, 0f);
				}
				else if (digitThird == 0 && digitSecond > 0) {
					digitFirstRenderer.sprite = numbers[digitFirst];
					digitFirstRenderer.transform.position = new Vector3(0.4f, 0f, 0f);
					digitSecondRenderer.sprite = numbers[digitSecond];
					digitSecondRenderer.transform.position = new Vector3(-0.4f, 0f, 0f);
					digitThirdRenderer.sprite = null;
				}
				else if (digitThird == 0 && digitSecond == 0 ) {
					digitFirstRenderer.sprite = numbers[digitFirst];
					digitFirstRenderer.transform.position = Vector3.zero;
					digitSecondRenderer.sprite = null;
					digitThirdRenderer.sprite = null;
				}
			}
			
			else if (timeLeft <= 0 && GameStateManager.GetGameState() == GameStateManager.State.playing){
				GameStateManager.GameOverState();
				_ShowGameOverPane();

				//set numbers invisible
				digitFirstRenderer.sprite = null;
				digitSecondRenderer.sprite = null;
				digitThirdRenderer.sprite = null;
				
			}
		
		}
		else {
			// When not counting, the same digit layout is redrawn without changing the time, so
			// pausing keeps the value visible.
			digitFirst = (int)(timeLeft % 10f);
			digitSecond = (int)(timeLeft / 10f % 10f);
			digitThird = (int)(timeLeft / 100f);
			
			if (digitThird > 0) {
				digitFirstRenderer.sprite = numbers[digitFirst];
				digitFirstRenderer.transform.position = new Vector3(0.8f, 0f, 0f);
				digitSecondRenderer.sprite = numbers[digitSecond];
				digitSecondRenderer.transform.position = new Vector3(0f, 0f, 0f);
				digitThirdRenderer.sprite = numbers[digitThird];
				digitThirdRenderer.transform.position = new Vector3(-0.8f, 0f, 0f);
			}
			else if (digitThird == 0 && digitSecond > 0) {
				digitFirstRenderer.sprite = numbers[digitFirst];
				digitFirstRenderer.transform.position = new Vector3(0.4f, 0f, 0f);
				digitSecondRenderer.sprite = numbers[digitSecond];
				digitSecondRenderer.transform.position = new Vector3(-0.4f, 0f, 0f);
				digitThirdRenderer.sprite = null;
			}
			else if (digitThird == 0 && digitSecond == 0 ) {
				digitFirstRenderer.sprite = numbers[digitFirst];
				digitFirstRenderer.transform.position = Vector3.zero;
				digitSecondRenderer.sprite = null;
				digitThirdRenderer.sprite = null;
			}
		}
	}

	/// <summary>
	/// Ticks counted since the last reset.
	/// </summary>
	public static int GetTimeElapsed() {
		return instance.timeElapsed;
	}

	public static void GainTime (int time) {
		timeLeft += time;
	}
}
