/*
 * Builds the bonus-unlock notification: Start reads the unlock levels from BonusBlocksManager,
 * where entry i is the level that unlocks bonus i, and Activate searches them for the given level.
 * On a match UnlockedBonus shows the first panel with that bonus icon and a Turkish or English
 * label; indices 3 and 5 pair with the next bonus, so they also show the second panel with icon
 * index + 1 and move the first panel up.
 */
using UnityEngine;

public class UnlockedBonusAtLevel : MonoBehaviour {

	private int[] BonusBlockUnlocks;
	private int bonusBlockAmount;
	
	public GameObject unlocked1;
	public GameObject unlocked2;

	public UILabel bonusLabel1;
	public UILabel bonusLabel2;

	public UI2DSprite bonusIcon1;
	public UI2DSprite bonusIcon2;

	public Transform positionMarkUp;
	public Transform positionMarkCenter;

	public Sprite[] bonusIcons;
	
	void Start(){
		BonusBlockUnlocks = BonusBlocksManager.GetBonusBlocksUnlocks ();
		// Cached so Activate's loop stays within the array.
		bonusBlockAmount = BonusBlockUnlocks.Length;
	}

	// Check for the bonus unlocks at levels and set up the bonus notification
	// panel according to the bonus
	public void Activate(int level) {

		// Both panels start hidden and the first is recentred each call, undoing the upward move a
		// paired unlock makes.
		unlocked1.SetActive(false);
		unlocked2.SetActive(false);

		unlocked1.transform.position = positionMarkCenter.position;

		for(int i = 0; i < bonusBlockAmount; i++){
			if(level == BonusBlockUnlocks[i]){
				UnlockedBonus(i);
				// Only the first bonus unlocking at this level is shown; with no match both panels
				// stay hidden.
				break;
			}
		}

	}

	public void UnlockedBonus(int index) {

		unlocked1.SetActive(true);
		bonusIcon1.sprite2D = bonusIcons[index];

		switch(index) {
		case 0: 
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Elmas \nAÇILDI";
			} else {
				bonusLabel1.text = "Diamond \nUnlocked";
			}
			break;
		case 1: 
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Zaman \nYavaslatma \nAÇILDI";
			}else{
				bonusLabel1.text = "Time Warp \n Unlocked";
			}
			break;
		case 2:
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Ates Topu \nAÇILDI";
			}else{
				bonusLabel1.text = "Fireball \nUnlocked";
			}			
			break;
		case 3:
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Küçülme \nAÇILDI";
				bonusLabel2.text = "Büyüme \nAÇILDI";
			}else{
				bonusLabel1.text = "Scale Down \nUnlocked";
				bonusLabel2.text = "Scale Up \nUnlocked";
			}
			unlocked2.SetActive(true);
			unlocked1.transform.position = positionMarkUp.position;
			// For index 3 this is icon 4 and for 5 icon 6, so bonusIcons needs entries one past
			// each paired index.
			bonusIcon2.sprite2D = bonusIcons[index + 1];
			
			break; 
		case 5: 
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Yavaslama \nAÇILDI";
				bonusLabel2.text = "HIzlanma \nAÇILDI";
			}else{
				bonusLabel1.text = "Slow Down \nUnlocked";
				bonusLabel2.text = "Speed Up \nUnlocked";
			}
			unlocked2.SetActive(true);
			unlocked1.transform.position = positionMarkUp.position;
			bonusIcon2.sprite2D = bonusIcons[index + 1];

			break;
		case 7:
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Bomba \nAÇILDI";
			}else{
				bonusLabel1.text = "Bomb \nUnlocked";
			}			
			break;
		case 8: 
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Simsek \nAÇILDI";
			}else{
				bonusLabel1.text = "Lightning \nUnlocked";
			}			
			break;
		case 9:
			if(Application.systemLanguage == SystemLanguage.Turkish){
				bonusLabel1.text = "Klonlama \nAÇILDI";
			}else{
				bonusLabel1.text = "Clones \nUnlocked";
			}			
			break;
		default: 
			Debug.LogError("Unknown Bonus Index");
			break;
		}
	}
}
