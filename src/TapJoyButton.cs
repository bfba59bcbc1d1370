/*
 * Shows a Tapjoy full-screen ad when this object receives OnClick.
 */
using UnityEngine;

public class TapJoyButton : MonoBehaviour {
	
	void OnClick()
	{
		Debug.Log ("Showing Ads");
		TapjoyAndroid.showFullScreenAd();
	}
}
