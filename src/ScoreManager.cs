using UnityEngine;

public class ScoreManager : MonoBehaviour
{	
	private static ScoreManager instance;
	
	public int scorePoint;
	public int totalScore;
	public int totalBlocksBreaked;
	
	string id = "ScorePoints";
	string id2 = "TotalScore";
	string id3 = "TotalBlocksBreaked";
	
	void Awake() {
		instance = this;
	}
	
	void Start()
	{
		// Loading writes the value back, so each key exists after Start and reported totals are
		// resent to the leaderboard.
		if( !CryptoPlayerPrefs.HasKey(id) ) {
			_SaveScoreToPP(0);
		}
		else {
			_SaveScoreToPP( CryptoPlayerPrefs.GetInt(id,0) );
		}
		
		if( !CryptoPlayerPrefs.HasKey(id2) ) {
			_SaveTotalScore(0);
		}
		else {
			_SaveTotalScore( CryptoPlayerPrefs.GetInt(id2,0) );
		}
		
		if( !CryptoPlayerPrefs.HasKey(id3) ) {
			_TotalBlockBreakedToPP(0);
		}
		else {
			_TotalBlockBreakedToPP( CryptoPlayerPrefs.GetInt(id3,0) );
		}
	}
	
	void _SaveScoreToPP(int score)
	{
		scorePoint = score;
		CryptoPlayerPrefs.SetInt(id,scorePoint);
		CryptoPlayerPrefs.Save();
	}
	
	void _SaveTotalScore(int score) {
		totalScore = score;
		CryptoPlayerPrefs.SetInt(id2,totalScore);
		CryptoPlayerPrefs.Save();
		SocialAPI.ReportTotalScore(totalScore);
	}
	
	void _TotalBlockBreakedToPP(int value) {
		totalBlocksBreaked = value;
		CryptoPlayerPrefs.SetInt(id3, totalBlocksBreaked);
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
	
	void _AddTotalScoreToPP(int amountToAdd) {
		// Adds to the stored total, not the in-memory field, so the pref is the source of truth.
		_SaveTotalScore(amountToAdd + CryptoPlayerPrefs.GetInt(id2));
	}
	
	public static void AddNewBlocksBreakedToPP(int amountToAdd) {
		instance._AddNewBlocksBreakedToPP(amountToAdd);
	}
	
	void _AddNewBlocksBreakedToPP(int amountToAdd) {
		// Adds to the stored block count, not the field.
		_TotalBlockBreakedToPP(amountToAdd + CryptoPlayerPrefs.GetInt(id3));
	}
	
	public static int GetPoints() {
		return instance.scorePoint;

	}
	
	public static int GetTotalScore() {
		return instance.totalScore;
	}
	
	public static int GetTotalBlocksBreaked() {
		
		// Safe to call from labels before or without a ScoreManager; returns 0 then.
		if( instance ) {
			return instance.totalBlocksBreaked;	
		}
		else {
			return 0;
		}
		
	}
	/// <summary>
	/// Changes coins only in memory; SaveNewScoreToPP must be called to persist them.
	/// </summary>
	public static void GainPoints (int point) {
		instance.scorePoint += point;
		CoinLabel.UpdateCoinLabel();
	}

	/// <summary>
	/// No floor check; callers must confirm the balance first.
	/// </summary>
	public static void LosePoints (int point){
		instance.scorePoint -= point;
		CoinLabel.UpdateCoinLabel();
	}
}
