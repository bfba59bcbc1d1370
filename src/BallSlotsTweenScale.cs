/*
 * Pops the object into view each time it is enabled: scale drops to zero, then after index times
 * 0.02 seconds (index 5 waits 0.1 s) it tweens slightly past its Awake scale and settles back.
 * Disabling stops this and hides it.
 */
using UnityEngine;
using System.Collections;

public class BallSlotsTweenScale : MonoBehaviour {
		
	
	Vector3 originalScale;
	public int index;
	private float interval = 0.02f;
	
	void Awake(){
		originalScale = transform.localScale;
	}
	
	void OnEnable () {
		
		transform.localScale = Vector3.zero;
		
		StartCoroutine ("ballTweenScale");	
		
		
	}
	
	void OnDisable(){
		
		StopCoroutine ("ballTweenScale");

		transform.localScale = Vector3.zero;

	}

	IEnumerator ballTweenScale(){
		
		yield return new WaitForSeconds (index * interval);
		
		TweenScale.Begin (gameObject,0.1f,originalScale + new Vector3 (0.1f,0.1f,0f));
		
		
		
		yield return new WaitForSeconds (0.15f);
		
		TweenScale.Begin (gameObject,0.1f,originalScale);
		
		
		
		
		
	}
	
}
