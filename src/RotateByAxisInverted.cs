/*
 * Sets the local z rotation each frame to 180° plus 90° per unit of sideways acceleration,
 * unclamped; 0.5 gives 225°.
 */
using UnityEngine;



public class RotateByAxisInverted : MonoBehaviour {
	

	const float anglePerSlice = 5f;
	float angle = 0f;
	
	void Start () {
		
		
	}
	
	void Update () {
		angle = 180f - ((-1f * Input.acceleration.x) * 90f); 
		gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
	}
}
