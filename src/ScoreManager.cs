/*
 * Holds current points, total score and total blocks broken, and persists them through
 * CryptoPlayerPrefs. Start rewrites each stored value, or 0 when missing, which also sends both
 * totals to SocialAPI. Points change only in memory through GainPoints and LosePoints until
 * SaveNewScoreToPP writes them.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{	
	private static ScoreManager instance;
	
	public int scorePoint;
	public int totalScore;
	public int totalBlocksBreaked;
	
	string keyScorePoints = "ScorePoints";
	string keyTotalScore = "TotalScore";
	string keyTotalBlocksBreaked = "TotalBlocksBreaked";
	
	void Awake() {
		instance = this;
	}
	
	/// <summary>
	/// Missing keys are created as 0. Existing values are read and saved again, so the fields and
	/// the reported totals match storage.
	/// </summary>
	void Start()
	{
		if( !CryptoPlayerPrefs.HasKey(keyScorePoints) ) {
			_SaveScoreToPP(0);
		}
		else {
			_SaveScoreToPP( CryptoPlayerPrefs.GetInt(keyScorePoints,0) );
		}
		
		if( !CryptoPlayerPrefs.HasKey(keyTotalScore) ) {
			_SaveTotalScore(0);
		}
		else {
			_SaveTotalScore( CryptoPlayerPrefs.GetInt(keyTotalScore,0) );
		}
		
		if( !CryptoPlayerPrefs.HasKey(keyTotalBlocksBreaked) ) {
			_TotalBlockBreakedToPP(0);
		}
		else {
			_TotalBlockBreakedToPP( CryptoPlayerPrefs.GetInt(keyTotalBlocksBreaked,0) );
		}
	}
	
	void _SaveScoreToPP(int score)
	{
		scorePoint = score;
		CryptoPlayerPrefs.SetInt(keyScorePoints,scorePoint);
		CryptoPlayerPrefs.Save();
	}
	
	void _SaveTotalScore(int score) {
		totalScore = score;
		CryptoPlayerPrefs.SetInt(keyTotalScore,totalScore);
		CryptoPlayerPrefs.Save();
		SocialAPI.ReportTotalScore(totalScore);
	}
	
	void _TotalBlockBreakedToPP(int value) {
		totalBlocksBreaked = value;
		CryptoPlayerPrefs.SetInt(keyTotalBlocksBreaked, totalBlocksBreaked);
		CryptoPlayerPrefs.Save();
		SocialAPI.ReportTotalBlocksBreaked(totalBlocksBreaked);
	}
	
	public static void SaveNewScoreToPP()
	{
		instance._SaveScoreToPP(instance.scorePoint);
	}
	
	public static void AddTotalScoreToPP(int amountToAdd) {
		instance._AddTotalScoreToPP(amountToAdd);
	}
	
	/// <summary>
	/// Adds to the stored total rather than the field. For example, a stored 500 plus 120 saves and
	/// reports 620.
	/// </summary>
	void _AddTotalScoreToPP(int amountToAdd) {
		_SaveTotalScore(amountToAdd + CryptoPlayerPrefs.GetInt(keyTotalScore));
	}
	
	public static void AddNewBlocksBreakedToPP(int amountToAdd) {
		instance._AddNewBlocksBreakedToPP(amountToAdd);
	}
	
	void _AddNewBlocksBreakedToPP(int amountToAdd) {
		_TotalBlockBreakedToPP(amountToAdd + CryptoPlayerPrefs.GetInt(keyTotalBlocksBreaked));
	}
	
	public static int GetPoints() {
		return instance.scorePoint;

	}
	
	public static int GetTotalScore() {
		return instance.totalScore;
	}
	
	public static int GetTotalBlocksBreaked() {
		
		// Returns 0 when no ScoreManager exists, so labels can ask before the score scene is
		// loaded.
		if( instance ) {
			return instance.totalBlocksBreaked;	
		}
		else {
			return 0;
		}
		
	}
	/// <summary>
	/// Both point changes refresh the coin label but do not save.
	/// </summary>
	public static void GainPoints (int point) {
		instance.scorePoint += point;
		CoinLabel.UpdateCoinLabel();
	}

	public static void LosePoints (int point){
		instance.scorePoint -= point;
		CoinLabel.UpdateCoinLabel();
	}
}
