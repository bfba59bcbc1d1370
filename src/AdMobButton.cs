using UnityEngine;

/// <summary>
/// NGUI sends OnClick; the click is reported to AdMobHandler only when an ad was shown.
/// </summary>
public class AdMobButton : MonoBehaviour {
	
	private void OnClick(){
		Debug.Log("Show Interst Ad");
		if (AdMobAndroid.isInterstitalReady()){
			Debug.Log ("Interst Ad Ready & Showing");
			AdMobAndroid.displayInterstital();
			AdMobHandler.ClickedInterstAd();
		}
	}
	
	
}
