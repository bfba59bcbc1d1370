/*
 * Each time it is enabled, grows a menu text background sideways from zero width after a delay
 * staggered by its index. Disabling the object collapses it again.
 */
using UnityEngine;
using System.Collections;

public class MenuTextsBackgroundTween : MonoBehaviour {
	Vector3 originalScale;
	public int index;

	float interval = .025f;

	void Awake() {
		originalScale = transform.localScale;
	}
	
	void OnEnable() {
		// Only x is zeroed, so the background keeps its height and depth while it grows.
		transform.localScale = new Vector3(0.0f, originalScale.y, originalScale.z);
		StartCoroutine( ballWweenScale() );
	}

	void OnDisable() {
		StopCoroutine ("ballWweenScale");
		transform.localScale = new Vector3(0.0f, originalScale.y, originalScale.z);
	}

	IEnumerator ballWweenScale() {
		// Index 4 waits 4 × 0.025 + 0.25 = 0.35 s before the 0.2 s tween.
		yield return new WaitForSeconds(index * interval + .25f);
		TweenScale.Begin(gameObject, 0.2f, originalScale);
	}
}
