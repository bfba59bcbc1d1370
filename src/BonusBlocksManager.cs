/*
 * Picks a random bonus block prefab to spawn, limited by the current level index. A roll from 0 to
 * 99 is checked against rising thresholds from 15 to 100, and each threshold leads to one prefab
 * slot, or a coin flip between two. A roll whose tier is still locked falls through to the next
 * unlocked tier. If no tier is unlocked, the method calls itself again, and slot 0 is forced once
 * the attempt count passes 5.
 */
using UnityEngine;

public class BonusBlocksManager : MonoBehaviour {

	public static BonusBlocksManager instance;

	public GameObject[] BonusBlocks;

	private int[] BonusBlocksUnlock;
	private bool bonusGiven;
	private int bonusGenerateTry;


	//PLUS EXPLOSION 24
	void Awake()
	{
		instance = this;
		// Entry i is the lowest level index at which BonusBlocks[i] can be chosen. The pairs of
		// slots 4/3 and 6/5 are checked only against entries 4 and 5.
		BonusBlocksUnlock = new int[10]{1,4,27,7,7,13,13,20,24,16};
	}
		
	public static GameObject GenerateBonusBlock(Vector3 pos)
	{
		return instance._GenerateBonusBlock(pos);
	}

	private GameObject _GenerateBonusBlock(Vector3 pos) {
		int randomBonus = Random.Range(0, 100);
		GameObject retGen = null;
		bonusGiven = false;
		int currLevel = GameLevelManager.GetCurrentLevelIndex();
		bonusGenerateTry ++;
		// Take level 3 as an example. A roll of 10 passes here because 1 <= 3, while a roll of 50
		// finds every later threshold locked (13, 16, 20, 24, 27) and yields null.
		if(randomBonus <= 15 && !bonusGiven && BonusBlocksUnlock[0] <= currLevel) {
			retGen = Instantiate(BonusBlocks[0], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;

		} 
		if(randomBonus <= 30 && !bonusGiven && BonusBlocksUnlock[1] <= currLevel) {
			retGen = Instantiate(BonusBlocks[1], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;

		} 
		if(randomBonus <= 45 && !bonusGiven && BonusBlocksUnlock[4] <= currLevel) {
			if(Random.Range(0,2) == 0) {
				retGen = Instantiate(BonusBlocks[4], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
				
			} else {
				retGen = Instantiate(BonusBlocks[3], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
			}
			
		} 
		if(randomBonus <= 60 && !bonusGiven && BonusBlocksUnlock[5] <= currLevel) {
			if(Random.Range(0,2) == 0) {
				retGen = Instantiate(BonusBlocks[6], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
				
			} else {
				retGen = Instantiate(BonusBlocks[5], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
			}
			
		} 
		if(randomBonus <= 70 && !bonusGiven && BonusBlocksUnlock[9] <= currLevel) {
			retGen = Instantiate(BonusBlocks[9], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		}
		if(randomBonus <= 80 && !bonusGiven && BonusBlocksUnlock[7] <= currLevel) {
			retGen = Instantiate(BonusBlocks[7], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		} 
		if(randomBonus <= 90 && !bonusGiven && BonusBlocksUnlock[8] <= currLevel) {
			retGen = Instantiate(BonusBlocks[8], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		} 
		if(randomBonus <= 100 && !bonusGiven && BonusBlocksUnlock[2] <= currLevel) {
			retGen = Instantiate(BonusBlocks[2], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		} 
		// The counter is only reset on return, so each nested call sees it one higher, and the
		// sixth call in a row forces slot 0 without checking its unlock level.
		if(retGen == null && bonusGenerateTry > 5 ) {
			retGen = Instantiate(BonusBlocks[0], pos, Quaternion.identity) as GameObject;
			bonusGenerateTry = 0;
		}
		if(retGen == null ) {
			// Recurses on a fresh roll. The result from the deepest call is returned all the way
			// up.
			retGen = _GenerateBonusBlock(pos);
		}
		bonusGiven = false;
		bonusGenerateTry = 0;
		return retGen;
	}

	public static int[] GetBonusBlocksUnlocks()
	{
		return instance.BonusBlocksUnlock;
	}
}
