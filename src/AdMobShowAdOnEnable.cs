/*
 * Each enable of this object triggers the game-over banner and interstitial check.
 */
using UnityEngine;

public class AdMobShowAdOnEnable : MonoBehaviour {
	void OnEnable()
	{
		AdMobHandler.GameOverShowAd();
	}
}
