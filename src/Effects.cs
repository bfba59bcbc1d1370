using UnityEngine;

/**
 * Script for NGUI effects.
 */

// Block break effect scripts
public class BlockBreakEffect : MonoBehaviour {

	public bool shouldDestroy = false;

	void OnEnable(){
		// Pooled effects are disabled after two seconds for reuse, and others are destroyed.
		if (shouldDestroy) {
			Destroy (gameObject, 2);
		} else {
			Invoke ("_DisableParticle", 2);
		}
	}

	private void _DisableParticle() {
		gameObject.SetActive (false);
	}

	void OnApplicationQuit() {
		Destroy (gameObject);
	}

}

// Destroy the bloc hit effect
public class BlockBreakHaloEffect : MonoBehaviour {

	void OnEnable() {
		Destroy (gameObject, 2f);
	}
	
	void OnApplicationQuit() {
		Destroy (gameObject);
	}
}
