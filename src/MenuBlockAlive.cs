using UnityEngine;
using System.Collections;

public class MenuBlockAlive : MonoBehaviour {
	private bool isActive;
	private Vector3 originalScale;
	private Vector3 scaleFactor;
	private GameObject gameObjectCurrent;
	private float tweenTime = 0.2f;

	// Use this for initialization
	void Start () {
		gameObjectCurrent = gameObject;
		scaleFactor = new Vector3(1, 0, 1);
	}
	
	void OnEnable () {
		isActive = true;
		// StopCoroutine("blockMovements") in OnDisable does not stop this call, which isn't
		// started by name. The isActive flag is what ends the loop.
		StartCoroutine(blockMovements());
	}

	void OnDisable() {
		isActive = false;
		StopCoroutine("blockMovements");
	}

	private IEnumerator blockMovements() {
		yield return new WaitForSeconds(1.5f);
		// The scale is captured once, after the first 1.5 s wait, so any entrance tween has
		// finished first and a reopen doesn't take a pulsed scale as the rest scale.
		if (originalScale == Vector3.zero) {
			originalScale = gameObjectCurrent.transform.localScale;
		}
		while(isActive) {
			yield return new WaitForSeconds(Random.Range(0.2f, 0.4f));
			// Only X and Z change: they pulse up by 1, then down by 1 from the rest scale.
			TweenScale.Begin(gameObjectCurrent, tweenTime, (originalScale + scaleFactor));
			yield return new WaitForSeconds(tweenTime);
			
			TweenScale.Begin(gameObjectCurrent, tweenTime, (originalScale - scaleFactor));
			yield return new WaitForSeconds(tweenTime);

			yield return new WaitForSeconds(Random.Range(0.4f, 0.8f));
		}
	}
}
