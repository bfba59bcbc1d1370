/*
 * Shows each of two tutorials at most once across sessions: Awake reads saved flags for the level
 * 0 and level 1 tutorials and picks Turkish or default text, and ToggleTutorial either shows an
 * unseen tutorial, saving its flag first, or hides the screen and text.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	public static TutorialScript instance;
	public GameObject tutorialScreen;

	public GameObject tutorialTextTr;
	public GameObject tutorialText;
	private GameObject tutorialTextToShow;

	private bool tutLevel1Showed;
	private bool tutLevel2Showed;
	private string tutLevel1 = "showedTutLevel1";
	private string tutLevel2 = "showedTutLevel2";

	void Awake() {
		instance = this;

		tutLevel1Showed = CryptoPlayerPrefsX.GetBool (tutLevel1, false);
		tutLevel2Showed = CryptoPlayerPrefsX.GetBool (tutLevel2, false);

		tutorialTextToShow = tutorialText;
		if (Application.systemLanguage == SystemLanguage.Turkish) {
			tutorialTextToShow = tutorialTextTr;
		}
		tutorialScreen.SetActive (false);
	}

	/// <summary>
	/// level defaults to 0; any value other than 0 or 1 shows nothing when showTut is true.
	/// </summary>
	public static void ToggleTutorial(bool showTut, int level = 0){
		instance._ToggleTutorial (showTut, level);
	}

	private void _ToggleTutorial(bool showTut, int level){
		if (showTut) {
			if( level == 0 && !tutLevel1Showed){
				CryptoPlayerPrefsX.SetBool(tutLevel1, true);
				tutLevel1Showed = true;
				tutorialScreen.SetActive(true);
				tutorialTextToShow.SetActive(true);
			} 
			if( level == 1 && !tutLevel2Showed){
				CryptoPlayerPrefsX.SetBool(tutLevel2, true);
				tutLevel2Showed = true;
				tutorialScreen.SetActive(true);
				tutorialTextToShow.SetActive(true);
			}
		} else{
			tutorialScreen.SetActive(false);
			tutorialTextToShow.SetActive(false);
		}
	}

	/// <summary>
	/// Clears both saved flags; the in-memory flags stay set until the next Awake reads them.
	/// </summary>
	private void _ResetTutorial() {
		CryptoPlayerPrefsX.SetBool (tutLevel1, false);
		CryptoPlayerPrefsX.SetBool (tutLevel2, false);
	}
}
