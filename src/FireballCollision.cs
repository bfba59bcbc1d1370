/*
 * Breaks objects tagged Block or Bonus that it touches, but only while its object sits on a
 * non-zero layer. Activation sets that layer; Start and deactivation put it back on layer 0.
 */
using UnityEngine;

public class FireballCollision : MonoBehaviour {

	void Start () {
		gameObject.layer = 0;
	}

	public void ActivateFireballCollisionDetection(int layer){
		gameObject.layer = layer;
	}

	public void DisableFireballCollisionDetection() {
		gameObject.layer = 0;
	}

	void OnTriggerEnter(Collider c) {
		if(gameObject.layer != 0) {
			if(c.CompareTag ("Block")) {
				c.gameObject.GetComponent<BlockScript>().OnBreak(gameObject.transform.position, true);
			} else if(c.CompareTag ("Bonus")) {
				c.gameObject.GetComponent<BonusBlock>().OnBreak ();
			}
		}
	}
}
