/*
 * A concrete single-tier BlockScript that destroys its object when the application quits.
 */
using UnityEngine;

public class NormalBlock : BlockScript {

	public NormalBlock () {

		
	}

	void start () {
		blockType = Type.NormalBlock;
	}

	void OnApplicationQuit() {
			Destroy(gameObject);
	}

}
