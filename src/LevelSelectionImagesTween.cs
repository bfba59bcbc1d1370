/*
 * Grows a level thumbnail from the centre to its recorded scale and position when enabled. The
 * reverse tween shrinks it to zero first and then grows it back.
 */
using UnityEngine;

public class LevelSelectionImagesTween : MonoBehaviour {
	Vector3 originalScale;
	Vector3 originalPos;

	void Awake() {
		originalScale = transform.localScale;
		originalPos = transform.position;
	}
	
	void OnEnable() {
		transform.position = Vector3.zero;
		TweenImage ();
	}

	public void TweenImage() {
		TweenScale.Begin(gameObject, 0.12f, originalScale);
		TweenPosition.Begin(gameObject, 0.12f, originalPos * 300);
	}
	
	public void TweenImageReverse() {
		TweenScale.Begin(gameObject, 0.12f, Vector3.zero);
		TweenPosition.Begin(gameObject, 0.12f, Vector3.zero);
		// Waiting 0.14 s lets the 0.12 s shrink finish before the grow starts.
		Invoke ("TweenImage", 0.14f);
	}
}
