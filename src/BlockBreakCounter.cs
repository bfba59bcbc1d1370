/*
 * Every frame, copies GameManager's block break rate into this object's GUIText.
 */
using UnityEngine;

public class BlockBreakCounter : MonoBehaviour {
	
	
	int blockBreakRate;
	
	
	void Update () {
		
		blockBreakRate = GameManager.GetBlockBreakRate();
		
		guiText.text = blockBreakRate.ToString();


	}
	
}
