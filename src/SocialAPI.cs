/*
 * Signs the local user in through Unity's Social API when the component is enabled and reports
 * scores to two leaderboards. The static reporters choose an ID from the array filled in OnEnable.
 * Outcomes are only logged.
 */
using UnityEngine;

public class SocialAPI : MonoBehaviour {
	public static SocialAPI instance;
	void Awake()
	{
		instance = this;
	}
	
	string[] _leaderboardIDList;
	
	void OnEnable()
	{
		_leaderboardIDList	=	new string[]{
			"syritia.game.neon.leaderboard.clearedblocks",
			"syritia.game.neon.leaderboard.diamond"};
		
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	void ProcessAuthentication(bool success)
	{
		if (success)
		{
			Debug.Log ("Social API Authentication Success");
		}
		else
		{
			Debug.Log ("Social API Authentication Failed");
		}
	}
	
	public static void ReportTotalScore(int totalScore)
	{
		// Index 1 is the diamond board and index 0 the cleared-blocks board. Both reporters need
		// Awake and OnEnable to have run so that instance and the array are set.
		instance.ReportLeaderboardScore(instance._leaderboardIDList[1], totalScore);
	}
	
	public static void ReportTotalBlocksBreaked(int totalBlocksbreaked)
	{
		instance.ReportLeaderboardScore(instance._leaderboardIDList[0], totalBlocksbreaked);
	}
	
	void ReportLeaderboardScore(string leaderboardID, int score)
	{
		Social.ReportScore(score, leaderboardID, ReportLeaderboardScoreResult);
	}
	
	void ReportLeaderboardScoreResult(bool success)
	{
		if (success)
		{
			Debug.Log ("Successfully reported Leaderboard progress");
		}
		else
		{
			Debug.Log ("Failed to report Leaderboard");
		}
	}
}
