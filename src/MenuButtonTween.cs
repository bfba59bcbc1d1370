/*
 * Pulses the object's scale each time it is enabled. It shrinks slightly, waits, tweens to
 * tweenAmount on every axis for 0.2s, then tweens back to the scale read in Awake. Disabling
 * restores that scale, so a pulse cut short leaves no leftover size.
 */
using UnityEngine;
using System.Collections;

public class MenuButtonTween : MonoBehaviour {
	
	Vector3 originalScale;
	
	public int tweenOrder;
	public float tweenAmount;
	
	float tweenInterval = .1f;
	float tweenTime = .2f;
	// Use this for initialization
	void Awake () {
		originalScale = transform.localScale;
	}
	
	void OnEnable () {
		
		StartCoroutine(TweenScaleText());
	}
	
	void OnDisable () {
		
		transform.localScale = originalScale;
	}
	
	IEnumerator TweenScaleText () {
		transform.localScale = originalScale - Vector3.one * .01f;
		// The wait grows with tweenOrder: an order of 3 waits 0.3s, so buttons pulse one after
		// another.
		yield return new WaitForSeconds(tweenOrder * tweenInterval);
		Vector3 TweenEndScale = Vector3.one * tweenAmount;
		
		TweenScale.Begin(gameObject, tweenTime, TweenEndScale);
		yield return new WaitForSeconds(tweenTime);
		TweenScale.Begin(gameObject, tweenTime, originalScale);
		yield return new WaitForSeconds(tweenTime);
	}
}
