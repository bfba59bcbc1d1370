/*
 * Shakes the camera through a static entry point. Each call jitters position and rotation around
 * where the camera stood at that call, shrinking the jitter every 0.01 seconds. When the jitter
 * runs out, the camera snaps back to the pose recorded in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraActions : MonoBehaviour {

	private static CameraActions instance;

	public float shake_decay;
	public float shake_intensity;
	private Vector3 originPosition;
	private Quaternion originRotation;
	private Vector3 originalPosition;
	private Quaternion originalRotation;

	/// <summary>
	/// The instance is only set here, so CameraShake needs a started CameraActions in the scene.
	/// </summary>
	void Start(){

		instance = this;

		originalPosition = transform.position;
		originalRotation = transform.rotation;

	}

	public static void CameraShake(){
		instance._CameraShake();
	}

	void _CameraShake(){

		originPosition = transform.position;
		originRotation = transform.rotation;
		
		shake_intensity = .002f;
		shake_decay = 0.0001f;
		
		StartCoroutine (CameraShakeStart());
		
	}

	IEnumerator CameraShakeStart(){
		
		// With intensity 0.002 and decay 0.0001, the loop runs about twenty times. A second call
		// during a shake resets the shared intensity and starts another coroutine that subtracts
		// from it too.
		while (shake_intensity >= 0){
			
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity, shake_intensity) * .2f,
				originRotation.y + Random.Range (-shake_intensity, shake_intensity) * .2f,
				originRotation.z + Random.Range (-shake_intensity, shake_intensity) * .2f,
				originRotation.w + Random.Range (-shake_intensity, shake_intensity) * .2f);
			shake_intensity -= shake_decay;
			
			yield return new WaitForSeconds (.01f);
			
		}
		
		transform.position = originalPosition;
		transform.rotation = originalRotation;
		
		
	}
	
}
