/*
 * Pages a shop view through background sprites by index and, for the one in view, shows its price
 * and which buttons apply: buy, buttonBuyNEM when the points fall short, select, or selected. The
 * static methods forward to the instance set in Awake, so Awake must have run before they are
 * called. Each time the view is set, ownership and the selected index are read again from
 * CustomizationHandler and the points from ScoreManager, so OnEnable reshows the same index with
 * current state.
 */
using UnityEngine;

/// <summary>
/// Shop carousel for backgrounds, as CustomizeBall is for balls; backgrounds need no level.
/// </summary>
public class CustomizeBackground : MonoBehaviour {

	public static CustomizeBackground instance;

	public UILabel backgroundPriceLabel;
	public GameObject priceLabelAll;
	public SpriteRenderer backgroundSpriteRenderer;
	public GameObject buttonBuy;
	public GameObject buttonBuyNEM;
	public GameObject buttonSelect;
	public GameObject buttonSelected;
	public GameObject buttonShopNext;
	public GameObject buttonShopPrevious;
	public Sprite[] backgroundSprites;

	/// <summary>
	/// Read with the same index as backgroundSprites, so it needs at least as many entries as there
	/// are sprites.
	/// </summary>
	private int[] backgroundPrices = { 0, 5000, 10000, 25000, 50000 };

	private int curIndex;

	void Awake() {
		instance = this;
	}

	void OnEnable() {
		_SetBackground(curIndex);
	}

	public static bool NextBackground() {
		return instance._NextBackground();
	}

	private bool _NextBackground() {
		if (curIndex < backgroundSprites.Length - 1) {
			_SetBackground(curIndex + 1);
			return true;
		}
		return false;
	}

	public static bool PreviousBackground() {
		return instance._PreviousBackground();
	}

	private bool _PreviousBackground() {
		if (curIndex > 0) {
			_SetBackground(curIndex - 1);
			return true;
		}
		return false;
	}

	public static void SetBackground(int index) {
		instance._SetBackground(index);
	}

	private void _SetBackground(int index) {
		curIndex = index;
		buttonShopPrevious.SetActive(curIndex > 0);
		buttonShopNext.SetActive(curIndex < backgroundSprites.Length - 1);
		backgroundSpriteRenderer.sprite = backgroundSprites[curIndex];
		backgroundPriceLabel.text = backgroundPrices[curIndex].ToString();

		bool owned = CustomizationHandler.isBackgroundOwned(curIndex);
		// Counts as selected only when owned, so an unowned background never shows as selected
		// even if its index is the stored one.
		bool selected = owned && CustomizationHandler.GetSelectedBackgroundIndex() == curIndex;
		bool affordable = ScoreManager.GetPoints() >= backgroundPrices[curIndex];
		priceLabelAll.SetActive(!owned);
		buttonBuy.SetActive(!owned && affordable);
		buttonBuyNEM.SetActive(!owned && !affordable);
		buttonSelect.SetActive(owned && !selected);
		buttonSelected.SetActive(selected);
	}

	public static int GetBackgroundPrice(int index) {
		return instance.backgroundPrices[index];
	}

	public static int GetCurIndex() {
		return instance.curIndex;
	}
}
