/*
 * Pops a menu text in each time it is enabled. After a delay staggered by its index, it grows
 * slightly past its original scale and then settles back. Disabling resets it to zero scale.
 */
using UnityEngine;
using System.Collections;

public class MenuTextsTween : MonoBehaviour {
	Vector3 originalScale;
	public int index;

	float interval = .025f;

	void Awake() {
		originalScale = transform.localScale;
	}

	void OnEnable() {
		transform.localScale = Vector3.zero;
		StartCoroutine( ballTweenScale() );
	}

	void OnDisable() {
		StopCoroutine ("ballTweenScale");
		transform.localScale = Vector3.zero;
	}

	IEnumerator ballTweenScale() {
		// Index 3 waits 0.075 s; the overshoot adds 0.1 to x and y.
		yield return new WaitForSeconds(index * interval);
		TweenScale.Begin(gameObject, 0.2f, originalScale + new Vector3(0.1f, 0.1f, 0));
		// The 0.3 s wait lets the 0.2 s overshoot tween finish before the text settles.
		yield return new WaitForSeconds(0.3f);
		TweenScale.Begin(gameObject, 0.2f, originalScale);
	}
}
