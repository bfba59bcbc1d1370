/*
 * Holds the sweeper count in memory and in CryptoPlayerPrefs under one key, reached through the
 * instance set in Awake; Start loads it, defaulting to one on first run, use decrements, saves,
 * refreshes the label, spawns the prefab and resumes play, and purchases add and save.
 */
using UnityEngine;

// Sweeper functions and panel management.
public class SweeperManager : MonoBehaviour {

	public static SweeperManager instance;

	public GameObject sweeperPrefab;
	
	private int sweeperAmount;

	private string id = "SweeperAmount";

	void Awake(){
		instance = this;
	}
	
	void Start () {
		if (!CryptoPlayerPrefs.HasKey (id)) {
			_SaveAmountToPP(1);
		} else {
			_SaveAmountToPP(CryptoPlayerPrefs.GetInt(id, 0));
		}
	}

	private void _SaveAmountToPP(int amount){
		sweeperAmount = amount;
		CryptoPlayerPrefs.SetInt (id, amount);
		CryptoPlayerPrefs.Save ();
	}

	// Get sweeper amount
	public static int SweeperAmount(){
		return instance._SweeperAmount ();
	}

	private int _SweeperAmount(){
		return sweeperAmount;
	}

	// Use sweeper and instantiate the sweeper
	public static void SweeperUse () {
		instance._SweeperUse ();
	}

	private void _SweeperUse(){
		// Callers check the count first; SweeperButton opens the use pane only when it is above
		// zero.
		sweeperAmount--;
		_SaveAmountToPP (sweeperAmount);
		SweeperAmountUpdate.UpdateSweeperAmount ();
		Instantiate (sweeperPrefab);
		GameTimeManager.ContinueWithSweeper ();
	}

	// Sweeper buying callback
	public static void SweeperBought(int amount){
		instance._SweeperBought (amount);
	}

	private void _SweeperBought(int amount) {
		sweeperAmount += amount;
		_SaveAmountToPP (sweeperAmount);
	}

}
