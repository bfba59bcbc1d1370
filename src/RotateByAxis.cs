/*
 * Tilts the object around z by the device's sideways acceleration. It eases toward that angle with
 * a 0.2s tween that restarts every frame.
 */
using UnityEngine;

public class RotateByAxis : MonoBehaviour {
	float angle = 0f;
	Vector3 objectRotation =  Vector3.zero;

	
	void Update () {
        // accelerometer
        objectRotation = Vector3.zero;
        objectRotation.z = Input.acceleration.x;
        // Only z is set, so normalizing clamps it to ±1 and the angle to ±90°. An x of 0.5 gives
        // 45°.
        if (objectRotation.sqrMagnitude > 1)
            objectRotation.Normalize();
        objectRotation.z = objectRotation.z * 90;
        TweenRotation.Begin(gameObject, 0.2f, Quaternion.Euler(objectRotation));
		
	}
}
