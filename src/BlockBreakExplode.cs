/*
 * Destroys its own game object four seconds after Start runs.
 */
using UnityEngine;


public class BlockBreakExplode : MonoBehaviour {
	
	void Start(){
		
		Invoke ("KillParticles",4f);
		
	}
	
	void Update(){
		
		
	}
	
	
	void KillParticles(){
		Destroy (gameObject);
	}
	
}
