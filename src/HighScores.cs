/*
 * Signs the local player in to the platform's social service through Unity's Social API when the
 * object wakes, and again on each click. A successful sign-in logs the player's name, id and
 * underage flag. A click also logs an analytics event and opens the leaderboard screen.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class HighScores : MonoBehaviour {
	//Gamecenter
	static System.Action<bool> printResults;
	static System.Action<bool> postScoreResult;
	void Awake() {
		// The callback only reports success or failure to the log; nothing else depends on it.
		Social.localUser.Authenticate (delegate (bool success) {
			if(success) {
				Debug.Log("Authentication successful");
				string userInfo = "Username: " + Social.localUser.userName +
					"\nUser ID: " + Social.localUser.id +
					"\nIsUnderage: " + Social.localUser.underage;
				Debug.Log(userInfo);
			}
			else
				Debug.Log("Authentication failed");
		});
	}

	void OnClick() {
		FlurryAndroid.logEvent("Show: High Scores", false);

		// The leaderboard is requested before this click's sign-in call runs.
		Social.ShowLeaderboardUI();

		Social.localUser.Authenticate (delegate (bool success) {
			if(success) {
				Debug.Log("Authentication successful");
				string userInfo = "Username: " + Social.localUser.userName +
					"\nUser ID: " + Social.localUser.id +
					"\nIsUnderage: " + Social.localUser.underage;
				Debug.Log(userInfo);
			}
			else
				Debug.Log("Authentication failed");
		});
	}
}
