/*
 * Each time the pane is enabled, it snaps to startPos and then tweens to endPos over tweenTime.
 */
using UnityEngine;

public class PaneTweenPosition : MonoBehaviour {

	public Vector3 startPos;
	public Vector3 endPos;
	public float tweenTime = 0.2f;
	
	void OnEnable() {
		transform.localPosition = startPos;
		TweenPosition.Begin(gameObject, tweenTime, endPos);
	}
}
