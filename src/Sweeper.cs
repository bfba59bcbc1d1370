/*
 * Sweeps the board on spawn: it clears bonus blocks, starts at LeftPlatform, is pushed along +x
 * with a spin, breaks touched blocks without bonuses and destroys itself past x = 3.
 */
using UnityEngine;

public class Sweeper : MonoBehaviour {

	public Vector3 startPosition;
	private int speed = 120;

	// Use this for initialization
	void Start () {
		SoundManager.PlaySweeperSound ();
		BlocksManager.DeleteBonusBlocks ();

		startPosition = GameObject.Find("LeftPlatform").transform.position;

		transform.position = startPosition;
		rigidbody.AddForce(new Vector3 (speed, 0, 0));
		rigidbody.AddTorque(new Vector3(0, 360, 0));
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x >= 3)
			Destroy(gameObject);
	}

	void OnDisable(){
		// Destroying the sweeper runs OnDisable, so a cleared board advances the level.
		if (GameManager.GetBlockLeft () <= 0) {
			GameLevelManager.NextLevel();
			GameLevelManager.LoadNextLevel();
		}
	}


	void OnTriggerEnter(Collider c){
		if (c.gameObject.tag == "Block") {
			c.gameObject.GetComponent<BlockScript> ().OnForceBreakWOBonus(transform.position);
		} else if(c.gameObject.tag == "Bonus"){
			Destroy(c.gameObject);
		}
			
	}
}
