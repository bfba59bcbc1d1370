/*
 * Routes button clicks, matched by the button object's name, to panel switching and game-state
 * calls. Buttons call the static ButtonClicked, which forwards to the instance set in Start, so
 * Start must have run before any click arrives. Each case switches its own set of panel references
 * on and off. A name with no matching case does nothing.
 */
using UnityEngine;
using System.Collections.Generic;


public class MenuManager : MonoBehaviour {
	public static MenuManager instance;
	public GameObject PanelPlay;
	public GameObject PanelMenu;
	public GameObject PanelLevelSelection;
	public GameObject PanelCredits;
	public GameObject GameScreen;
	public GameObject GameTimeManagerObject;
	public GameObject GameOverPane;
	public GameObject PausePane;
	public GameObject PanelCustomizeBall;
	public GameObject PanelCustomizeBackground;
	public GameObject MenuNeonBallEmpty;
	static Dictionary<string,int> bl;
	public bool everyplayVideoRecorded = false;

	void Awake() {
		// These settings apply to the whole app: the screen never sleeps and the target is 60
		// frames per second.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;
	}

    void  Start  () {
		instance = this;
	}

	
	public static void ButtonClicked (string buttonName) {
		instance._ButtonClicked(buttonName);
	}
	
	void  _ButtonClicked ( string buttonName  ){
		switch(buttonName)
		{
		
		
		// Starts a game from level selection. It resets the ball and the per-level counters and
		// shows the game screen. Unlike the play case, it does not clear mini balls or call
		// BlocksManager.InitLevel.
		case "LevelSelection":
			TutorialScript.ToggleTutorial(false);
			PlayerBehaviour.SetPlayState();
			PlayerBehaviour.ResetBallPos();
			GameManager.ResetGainedAtLevelValues();
		    SoundManager.SetMenuMusic(false);
			PanelLevelSelection.SetActive(false);
			GameScreen.SetActive(true);
			MenuNeonBallEmpty.SetActive(false);
			PanelPlay.SetActive(false);
			GameTimeManagerObject.SetActive(true);
			GameOverPane.SetActive(false);
			SoundManager.SetSounds(true);

			break;
		case "PanelLevelSelection":
			PanelLevelSelection.SetActive(true);
			PanelPlay.SetActive(false);
			PanelMenu.SetActive(false);
			break;
		
		
		// Replay and Play share one path. It also hides the ad, logs a game start, removes
		// leftover mini balls and closes the pause pane. BlocksManager.InitLevel is called last,
		// after the game screen and the time manager are active.
		case "GameOverReplay":
		case "PlayButton":
			TutorialScript.ToggleTutorial(false);
			AdMobHandler.GameOverHideAd();
			GameAnalytics.GameStartedEvent();
			PlayerBehaviour.SetPlayState();
		    GameManager.ResetGainedAtLevelValues();
			GameLevelManager.DestroyMiniballs();
			PlayerBehaviour.ResetBallPos();
			PausePane.SetActive(false);
			SoundManager.SetMenuMusic(false);
			PanelLevelSelection.SetActive(false);
			GameScreen.SetActive(true);
			MenuNeonBallEmpty.SetActive(false);
			PanelPlay.SetActive(false);
			GameTimeManagerObject.SetActive(true);
			GameOverPane.SetActive(false);
			SoundManager.SetSounds(true);
			BlocksManager.InitLevel();
			break;
		case "5_Credits":
		    PanelCredits.SetActive(true);
			PanelMenu.SetActive(false);
			break;
		
		
		case "PanelMenu":
			PanelLevelSelection.SetActive(false);
			PanelPlay.SetActive(false);
			PanelMenu.SetActive(true);
			break;
		case "CustomizeBackground":
			PanelCustomizeBackground.SetActive(true);
			PanelMenu.SetActive(false);
			break;
		case "CustomizeBall":
			PanelCustomizeBall.SetActive(true);
			PanelPlay.SetActive(false);
			PanelMenu.SetActive(false);
			break;
		
		// Only resumes through GameTimeManager; no panel is switched here.
		case "ResumeText":
			GameTimeManager.ResumeGame();
		    break;
		
		
		// Three button names return to the menu. Only GameOverMainMenu logs an analytics event,
		// and it uses the one-based level number: level index 2 is logged as level 3.
		case "PlayScreen":
		case "ExitToMenuText":
		case "GameOverMainMenu":
			if(buttonName == "GameOverMainMenu")
			{
				string param = "Return Menu At Level " + (GameLevelManager.GetCurrentLevelIndex() +1);
				FlurryAndroid.logEvent(param, false);
			}
			TutorialScript.ToggleTutorial(false);
			AdMobHandler.GameOverHideAd();	
			// The level's broken-block count is handed to ScoreManager before the per-level values
			// are reset, so these two calls must stay in this order.
			ScoreManager.AddNewBlocksBreakedToPP(GameManager.GetBlockBreakedAtLevel());
			GameManager.ResetGainedAtLevelValues();
			GameLevelManager.DestroyMiniballs();	
			BlocksManager.DeleteBonusBlocks();
			PausePane.SetActive(false);
		    SoundManager.SetMenuMusic(true);
			// PanelMenu is hidden and PanelPlay shown along with the neon ball, so this lands on
			// the play screen with every other panel closed.
			PanelMenu.SetActive(false);
			PanelCredits.SetActive(false);
			MenuNeonBallEmpty.SetActive(true);
			GameScreen.SetActive(false);
			PanelPlay.SetActive(true);
			GameTimeManagerObject.SetActive(false);
			GameOverPane.SetActive(false);
			PanelLevelSelection.SetActive(false);
			PanelCustomizeBall.SetActive(false);
			PanelCustomizeBackground.SetActive(false);
			// The state change, score save and ball-slot refresh come after all panels are set.
			GameStateManager.MenuState();
			ScoreManager.SaveNewScoreToPP();
			BallSlots.SetBallSlots();
			break;

		}
	}


	
}
