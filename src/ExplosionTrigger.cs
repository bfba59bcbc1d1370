/*
 * On Start, pushes nearby rigidbodies named BlockPiece outward within 0.5 units, from a point up
 * to 0.01 off this object.
 */
using UnityEngine;

public class ExplosionTrigger : MonoBehaviour {
	
	void Start () {
		
	
		Vector3 pos = this.transform.position + new Vector3(Random.Range(-0.01f, 0.01f), Random.Range(-0.01f, 0.01f),0f);
		// The search is centred on the exact position, and only the force origin is jittered.
		Collider[] colliders = Physics.OverlapSphere(transform.position, 0.5f);
		
		foreach (Collider hit in colliders) {
			
			if (hit.gameObject.name == "BlockPiece"){
				hit.rigidbody.AddExplosionForce(5f,pos,0.5f);	
				
			}
		}
		
		

	}
	
	
}
