/*
 * Replays an entry animation each time the object is enabled. It starts at 0.8 scale, shifted 0.2
 * world units to one side, and after 0.1s tweens back to scale one and to the local position read
 * in Awake.
 */
using UnityEngine;
using System.Collections;

public class MenuAnchorButtonsTween : MonoBehaviour {

	public bool isTweenLeftToRight;
	public int index = 0;
	public int offset;
	
	Vector3 originalPos;
	Vector3 originalScale = Vector3.one;

	void Awake () {
		originalPos = transform.localPosition;
	}
	
	void OnEnable () {
		transform.localPosition = originalPos;
		transform.localScale = Vector3.one * .8f;
		
		if(isTweenLeftToRight)
			transform.position -= new Vector3(.2f, 0, 0);
		else
			transform.position += new Vector3(.2f, 0, 0);
		
		StartCoroutine(tweenIcons());
	}
	
	IEnumerator tweenIcons () {
		yield return new WaitForSeconds(.1f);
		// The duration grows by 0.05s per index, so index 0 snaps into place at once and index 3
		// takes 0.15s, which staggers the buttons.
		TweenScale.Begin(gameObject, index * .05f, originalScale);
		TweenPosition.Begin(gameObject, index * .05f, originalPos);
	}
	
	void OnDisable () {
		transform.localPosition = originalPos;
	}
}
