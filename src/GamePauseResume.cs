/*
 * Closing the pause screen resumes the timer and the ball, then logs the event.
 */
using UnityEngine;

public class GamePauseResume : MonoBehaviour {
	void OnClick()
	{
		GameTimeManager.ResumeGame();
		PlayerBehaviour.TogglePauseBall(false);
		//flurry log
		FlurryAndroid.logEvent("Game State: Pause -> Resumed", false);
	}
}
