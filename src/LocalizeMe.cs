/*
 * Sets the label once at start: the Turkish text on Turkish systems, the other text everywhere
 * else.
 */
using UnityEngine;

public class LocalizeMe : MonoBehaviour {
	public string Turkish;
	public string Other;

	public UILabel Label;

	void Start() {
		if(Application.systemLanguage == SystemLanguage.Turkish) {
			Label.text = Turkish;
		} else {
			Label.text = Other;
		}
	}
}
