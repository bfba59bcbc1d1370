/*
 * Pops a menu block in after a delay of a quarter of its squared distance from the origin,
 * overshooting 2 on X and Z. It then turns on its halo and settles at the fixed scale 15, 1, 15.
 * OnBreak only spawns an effect.
 */
using UnityEngine;
using System.Collections;

public class MenuBlockScript : MonoBehaviour {

	public GameObject blockBreakEffect;
	public GameObject blockHalo;
	public bool shouldTween = true;
	private Vector3 originalScale = new Vector3(15,1,15);


	// Use this for initialization
	void OnEnable () {
		if(shouldTween) {
			blockHalo.SetActive (false);
			transform.localScale = Vector3.zero;
			StartCoroutine(blockMovements());
		}
	}

	void OnApplicationQuit() {
		Destroy(gameObject);
	}
	
	public void OnBreak() {
		Instantiate(blockBreakEffect, transform.position, Quaternion.identity);
	}

	private IEnumerator blockMovements(){
		yield return new WaitForSeconds(transform.position.sqrMagnitude/4f);
		TweenScale.Begin(gameObject, 0.1f, (originalScale + new Vector3(2, 0, 2)));
		yield return new WaitForSeconds(0.2f);
		blockHalo.SetActive (true);
		TweenScale.Begin(gameObject, 0.1f, (originalScale));
	}
}
