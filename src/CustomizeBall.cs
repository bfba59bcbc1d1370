/*
 * Runs the ball shop carousel. It moves a current index through the ball sprites and shows either
 * the unlocked sprite, or the locked sprite with the level needed to unlock it. It places a row of
 * small marker objects on each side of the ball and switches the buy, select and locked controls
 * to match. The control state depends on the unlocked level, ownership, selection and the player's
 * points. Other scripts reach it through static wrappers that forward to the single instance set
 * in Awake.
 */
using UnityEngine;
using System.Collections;

public class CustomizeBall : MonoBehaviour {

	private const int levelCountBeta = 13; // how many levels are there in this beta version

	/// <summary>
	/// Set in Awake, so the static wrappers throw a null reference if they are called before that.
	/// </summary>
	public static CustomizeBall instance;

	public UILabel ballPriceLabel;
	public UILabel ballLevelRequiredLabel;
	public GameObject ballisLockedLabelAll;
	public GameObject priceLabelAll;
	public SpriteRenderer ballSpriteRenderer;
	public GameObject buttonBuy;
	public GameObject buttonBuyNEM;
	public GameObject buttonSelect;
	public GameObject buttonSelected;
	public GameObject buttonShopNext;
	public GameObject buttonShopPrevious;
	public Sprite[] ballSprites;
	public Sprite[] ballSpritesLocked;
	/// <summary>
	/// Scale captured at Awake; each ball's target scale is measured from it, not from the current
	/// scale.
	/// </summary>
	private Vector3 originalScale;
	private Vector3 newScale;
	/// <summary>
	/// One marker for every ball except the current one, so there are ballSprites.Length - 1
	/// markers, built once and then repositioned.
	/// </summary>
	private Transform[] marks;
	public GameObject markPrefab;

	private int[] ballPrices;

	private int curIndex;

	/// <summary>
	/// Level each ball needs; ball i counts as unlocked when unlockedLevelMax is at least
	/// unlockLevelsBall[i].
	/// </summary>
	private int[] unlockLevelsBall;
	private int unlockedLevelMax;

	/// <summary>
	/// Shows index 0 once, which also builds the markers through _UpdateBallMarks, then moves to
	/// index 1 so the shop opens on the second ball.
	/// </summary>
	void Awake() {
		instance = this;
		
		originalScale = transform.localScale;
		curIndex = 0;

		ballPrices = new int[ballSprites.Length];
		marks = new Transform[ballSprites.Length];

		unlockLevelsBall = CustomizationHandler.GetUnlockLevelsBall();

		// Prices are read by curIndex, so each index a player can reach must have an entry here.
		ballPrices = new int[]{ 10000, 15000, 20000, 25000, 30000, 50000, 100000, 150000, 300000, 500000, 1000000 };
		
		_SetPrice();	
		_SetBall(curIndex);
		_CreateBallMarks();
		
		_SetBall(1); // start one forward for a new player's first imporession
	}
	
	void OnEnable() {
		// The unlocked level is refreshed on every enable, so levels cleared since the last visit
		// unlock balls here.
		unlockedLevelMax = GameLevelManager.GetUnlockedLevelMax();
		_SetBall(curIndex);
	}
	
	/// <summary>
	/// Markers start at x = 0.42 and step 0.03 to the right, all parented to this object's parent.
	/// </summary>
	private void _CreateBallMarks() {
		
		// Create a buying tiny ball
		if (!marks[0]) {
			for (int i = 0; i < ballSprites.Length-1; i++) {
				marks[i] = (Instantiate(markPrefab,new Vector3( 0.42f+i*0.03f,-0.815f,-1f), Quaternion.identity) as GameObject).transform;
				marks[i].transform.parent = transform.parent;
			}
		}
	}
	
	private void _UpdateBallMarks() {

		// Builds the markers on first use if they do not exist yet.
		if (!marks[0]) _CreateBallMarks();
		
		// Set Enable Disable buttons
		if(curIndex==0){
			buttonShopPrevious.SetActive(false);
		}else{
			buttonShopPrevious.SetActive(true);
		}
		
		if(curIndex==ballSprites.Length-1){
			buttonShopNext.SetActive(false);
		}else{
			buttonShopNext.SetActive(true);
		}
		
		// Locate Marks
		for (int i = 0; i <= curIndex - 1; i++) {
			marks[i].position = new Vector3(-0.45f-i*0.03f,-0.815f,-1f);
		}

		for (int i = curIndex; i < ballSprites.Length-1; i++) {
			marks[i].position = new Vector3(0.42f+(i-curIndex)*0.03f,-0.815f,-1f);
		}
	}
		
	public static bool NextBall() {
		return instance._NextBall();
	}

	/// <summary>
	/// Returns false at the last ball without changing anything, so callers can skip their move
	/// effects.
	/// </summary>
	private bool _NextBall() {
		if (curIndex < ballSprites.Length - 1) {
			curIndex++;
			_SetBall(curIndex);
			return true;
		}
		else {
			return false;
		}
	}

	public static bool PreviousBall() {
		return instance._PreviousBall();
	}

	private bool _PreviousBall() {
		if (curIndex > 0) {
			curIndex--;
			_SetBall(curIndex);
			return true;
		}
		else {
			return false;
		}
	}

	public static void SetBall(int index) {
		instance._SetBall(index);
	}

	/// <summary>
	/// Stores the index before anything else, because the markers, the price and the button state
	/// all read curIndex rather than the argument.
	/// </summary>
	private void _SetBall(int index) {
		curIndex = index;
		
		// update ball marks
		_UpdateBallMarks();
		
		// Unlocked balls get their color from _ChangeBuyButtonState. Locked balls are dimmed here
		// to alpha 0.4.
		if (unlockedLevelMax >= unlockLevelsBall[index])
		{
			ballSpriteRenderer.sprite = ballSprites[curIndex];
			
			_SetPrice();
			_ChangeBuyButtonState(false);
			
			// Each step adds 2 to x and y, so index 3 targets originalScale plus 6 on both axes; z
			// is fixed at 1.
			newScale = new Vector3(originalScale.x + (curIndex * 2.0f), originalScale.y + (curIndex * 2.0f), 1.0f);
			StartCoroutine(_TweenBallScale());
		}
		else
		{	
			ballSpriteRenderer.sprite = ballSpritesLocked[curIndex];
			ballSpriteRenderer.color = new Color(1f,1f,1f,0.4f);
			_ChangeBuyButtonState(true);
			
			newScale = new Vector3(originalScale.x + (curIndex * 2.0f), originalScale.y + (curIndex * 2.0f), 1.0f);
			StartCoroutine(_TweenBallScale());
		}
	}

	/// <summary>
	/// Starts a 0.5 second scale tween toward newScale, so the ball grows or shrinks smoothly when
	/// moving between indexes.
	/// </summary>
	private IEnumerator _TweenBallScale() {
		TweenScale.Begin(gameObject, 0.5f, newScale);
		yield return 1;
	}

	private void _SetPrice() {
		ballPriceLabel.text = ballPrices[curIndex].ToString();
	}
	
	public static int GetBallPrice(int index) {
		return instance.ballPrices[index];
	}
	
	public static void ChangeBuyButtonState(bool isLocked) {
		instance._ChangeBuyButtonState(isLocked);
	}
	
	/// <summary>
	/// When locked, every purchase and selection control is hidden and the required level is shown,
	/// in Turkish when the system language is Turkish. When unlocked, the controls depend on
	/// ownership and points.
	/// </summary>
	private void _ChangeBuyButtonState(bool isLocked) {
		
		if (isLocked) {
			priceLabelAll.SetActive(false);
			buttonBuy.SetActive(false);
			buttonBuyNEM.SetActive(false);
			buttonSelect.SetActive(false);
			buttonSelected.SetActive(false);
			
			ballisLockedLabelAll.SetActive(true);
			
			if(Application.systemLanguage==SystemLanguage.Turkish){
			ballLevelRequiredLabel.text = unlockLevelsBall[curIndex] + ". Bölümü \n Temizlemen Gerekli";
			}
			else{
			ballLevelRequiredLabel.text = "Clear Level " + unlockLevelsBall[curIndex] + "\nTo Unlock";
			}
		}
		
		else {
			int points = ScoreManager.GetPoints();

			ballisLockedLabelAll.SetActive(false);
			
			if (CustomizationHandler.isBallOwned(curIndex))
			{
				// set buy buttons
				priceLabelAll.SetActive(false);
				buttonBuy.SetActive(false);
				buttonBuyNEM.SetActive(false);
				
				// set select buttons
				if (CustomizationHandler.isBallSelected(curIndex))
				{
					buttonSelect.SetActive(false);
					buttonSelected.SetActive(true);
					ballSpriteRenderer.color = new Color(1f,1f,1f,1f);
				}
				else
				{
					buttonSelect.SetActive(true);
					buttonSelected.SetActive(false);
					ballSpriteRenderer.color = new Color(1f,1f,1f,0.75f);
				}
			}
			
			else
			{
				// Enough points shows the buy button; too few shows the other buy button instead.
				// Both show the price and the ball at alpha 0.6.
				if (points >= ballPrices[curIndex]) {
					priceLabelAll.SetActive(true);
					buttonBuy.SetActive(true);
					buttonBuyNEM.SetActive(false);
					buttonSelect.SetActive(false);
					buttonSelected.SetActive(false);
					ballSpriteRenderer.color = new Color(1f,1f,1f,0.6f);
				}
				
				else {
					priceLabelAll.SetActive(true);
					buttonBuy.SetActive(false);
					buttonBuyNEM.SetActive(true);
					buttonSelect.SetActive(false);
					buttonSelected.SetActive(false);
					ballSpriteRenderer.color = new Color(1f,1f,1f,0.6f);
				}
			}
		}	
	}
	
	/// <summary>
	/// Hides every price, buy, select and locked control at once.
	/// </summary>
	void _DisableAll(){
		priceLabelAll.SetActive(false);
		buttonBuy.SetActive(false);
		buttonBuyNEM.SetActive(false);
		buttonSelect.SetActive(false);
		buttonSelected.SetActive(false);
		ballisLockedLabelAll.SetActive(false);
	}
	
	public static int GetCurIndex() {
		return instance.curIndex;
	}
}
