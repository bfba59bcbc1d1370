/*
 * Holds the game state and a separate time state on a single static instance. Other scripts call
 * its static methods to switch between menu, playing, pause, level change and game over. Several
 * transitions have side effects, such as sound changes, resetting the break rate, clearing the
 * timer display, deleting blocks or logging analytics.
 */
using UnityEngine;

public class GameStateManager : MonoBehaviour {
	public static GameStateManager instance;
	
	public enum State {menu, playing, gameover, levelchanging, pause, NaN};
	public State gameState;
	public enum timeState {pause, playing};
	public timeState gameTimeState;

	void Start() {
		// The instance is set in Start, so static calls made before then find no instance. Only
		// GetGameState handles that case.
		instance = this;
		gameState = State.menu;
	}

	public static void ContinueTime() {
		instance._ContinueTime();
	}
	void _ContinueTime() {
		gameTimeState = timeState.playing;
	}

	public static void PauseTime() {
		instance._PauseTime();
	}
	void _PauseTime() {
		gameTimeState = timeState.pause;
	}

	public static void PauseState() {
		instance._PauseState ();
	}
	void _PauseState() {
		gameState = State.pause;
		FlurryAndroid.logEvent("Game State: Paused", false);
	}

	public static void PlayState() {
		instance._PlayState ();
	}
	void _PlayState() {
		gameState = State.playing;
	}

	public static void ResumeState() {
		instance._ResumeState ();
	}
	/// <summary>
	/// Unlike PlayState, resuming also restores the beat volume and turns the sounds back on.
	/// </summary>
	void _ResumeState() {
		gameState = State.playing;
		SoundManager.UpdateBeatVolume();
		SoundManager.SetSounds (true);
	}

	public static void GameOverState() {
		instance._GameOverState();
	}
	void _GameOverState() {
		gameState = State.gameover;
		GameManager.ResetBlockBreakRate();
		SoundManager.UpdateBeatVolume();

		SoundManager.PlayGameOverSound ();
		SoundManager.SetSounds (false);
		GameTimeManager.ClearTimeDigits();
		FlurryAndroid.logEvent("Game State: GameOver", false);
	}

	public static void LevelChangingState() {
		instance._LevelChangingState();
	}
	void _LevelChangingState() {
		// GameManager advances a level only in the playing state, so this state keeps a second
		// level change from starting during the switch.
		gameState = State.levelchanging;
	}

	public static void MenuState() {
		instance._MenuState();
	}
	void _MenuState() {
		gameState = State.menu;
		BlocksManager.DeleteBlocks();
		SoundManager.SetSounds (false);
	}

	/// <summary>
	/// Returns NaN when there is no instance yet, so callers comparing against playing get false.
	/// </summary>
	public static State GetGameState() {
		if(instance) {
			return instance.gameState;
		} else {
			return State.NaN;
		}
	}
}
