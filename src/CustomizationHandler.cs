using UnityEngine;

// Owned and selected balls and backgrounds; ball 0 and background 0 are owned and selected from
// the first launch.
public class CustomizationHandler : MonoBehaviour {

	public static CustomizationHandler instance;

	// One material a background of the background shop
	public Material[] backgrounds;

	// The highest unlocked level each ball of the ball shop needs
	private static int[] unlockLevelsBall = { 0, 2, 4, 6, 8, 10, 15, 20, 30, 40, 50 };

	void Awake() {
		instance = this;
	}

	public static int[] GetUnlockLevelsBall() {
		return unlockLevelsBall;
	}

	public static bool isBallOwned(int index) {
		return CryptoPlayerPrefsX.GetBool("BallOwned" + index, index == 0);
	}

	public static bool isBallSelected(int index) {
		return GetSelectedBallIndex() == index;
	}

	public static int GetSelectedBallIndex() {
		return CryptoPlayerPrefs.GetInt("SelectedBall", 0);
	}

	public static void BoughtBall(int index) {
		CryptoPlayerPrefsX.SetBool("BallOwned" + index, true);
		CryptoPlayerPrefs.Save();
	}

	public static void SetBall(int index) {
		CryptoPlayerPrefs.SetInt("SelectedBall", index);
		CryptoPlayerPrefs.Save();
		BallCustomizationApplier.ApplyBall();
		// Shows the shop's select button as selected.
		if(CustomizeBall.instance) {
			CustomizeBall.SetBall(index);
		}
	}

	public static bool isBackgroundOwned(int index) {
		return CryptoPlayerPrefsX.GetBool("BackgroundOwned" + index, index == 0);
	}

	public static int GetSelectedBackgroundIndex() {
		return CryptoPlayerPrefs.GetInt("SelectedBackground", 0);
	}

	public static void BoughtBackground(int index) {
		CryptoPlayerPrefsX.SetBool("BackgroundOwned" + index, true);
		CryptoPlayerPrefs.Save();
	}

	public static void SetBackground(int index) {
		CryptoPlayerPrefs.SetInt("SelectedBackground", index);
		CryptoPlayerPrefs.Save();
		if(CustomizeBackground.instance) {
			CustomizeBackground.SetBackground(index);
		}
	}

	public static Material GetCurrentBackground() {
		return instance.backgrounds[GetSelectedBackgroundIndex()];
	}
}
