/*
 * Starts the rubber ball's horizontal squash effect when this trigger touches a block or one of
 * the four border platforms. A repeat touch of the same object is ignored. For a block, the squash
 * point is the player's reference point closest to the block. For a platform, it is that wall's
 * fixed coordinate of ±5, with the other axis taken from this object's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class PredictionScript : MonoBehaviour {
	GameObject lastCollidedObject;
	GameObject currentCollidedObject;

	Vector3 scalePos;

	static Dictionary<string, int> BlockCapacity;

	void Start() {
		lastCollidedObject = null;
	}

	void Update() {
	}

	void OnTriggerEnter(Collider c) {
		currentCollidedObject = c.gameObject;

		//So that we cannot collide to the same object twice
		if(lastCollidedObject != currentCollidedObject) {
			//The blocks
			if(currentCollidedObject.tag == "Block") {
				// The reference point closest to the block stands in for the contact point.
				int rpInd = PlayerBehaviour.FindClosestRPointToObject (currentCollidedObject.transform.position);

				scalePos = PlayerBehaviour.GetReferencePointPos (rpInd);

				RubberBall.rubberEffectStart (scalePos, RubberBall.ScaleDownType.Horizontal);

				// Remembering the object blocks further triggers from it until a different object
				// is touched.
				lastCollidedObject = currentCollidedObject;
			} else if(currentCollidedObject.tag == "Platform") {
				// Platforms are told apart by object name; for example, RightPlatform hit at y 1.2
				// gives the squash point (5, 1.2, 0).
				switch(currentCollidedObject.name) {
				case "RightPlatform": 
					scalePos = new Vector3(5, transform.position.y, 0);
					break;
				case "TopPlatform":
					scalePos = new Vector3(transform.position.x, 5, 0);
					break;
				case "LeftPlatform":
					scalePos = new Vector3(-5, transform.position.y, 0);
					break;
				case "BottomPlatform":
					scalePos = new Vector3(transform.position.x, -5, 0);
					break;
				default:
					Debug.Log ("Prediction: Collided Platform Is Invalid");
					break;
				}
				// For an unknown platform name, scalePos keeps its previous value, and the effect
				// still starts at that point.
				RubberBall.rubberEffectStart (scalePos, RubberBall.ScaleDownType.Horizontal);

				lastCollidedObject = currentCollidedObject;
			}
		}
	}
}
