/*
 * Initializes Tapjoy, caches up to four videos and fetches a full-screen ad in Start. It listens
 * to video and display events while enabled and stops listening when disabled. A completed video
 * grants one sweeper and refreshes the shown amount. Errors, ready notices and display responses
 * are only logged.
 */
using UnityEngine;

public class TapJoyHandler : MonoBehaviour {
	void Awake()
	{
		TapjoyAndroid.init( "YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true );
	}
	
	// Use this for initialization
	void Start () {
		TapjoyAndroid.init( "YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true );
		TapjoyAndroid.setVideoCacheCount( 4 );
		TapjoyAndroid.getFullScreenAd();
		Debug.Log ("TapJoy Initialize");
	}
	
	void OnEnable()
	{
		TapjoyAndroidManager.videoCompleteEvent += VideoStreamComplete;
		TapjoyAndroidManager.videoErrorEvent += VideoStreamError;
		
		TapjoyAndroidManager.displayAdResponseFailedEvent += displayAdFailed;
		TapjoyAndroidManager.displayAdResponseSucceededEvent += displayAdSucceeded;
		
		TapjoyAndroidManager.videoReadyEvent += VideoAdReady;
		
		
	}
	
	void OnDisable()
	{
		TapjoyAndroidManager.videoCompleteEvent -= VideoStreamComplete;
		TapjoyAndroidManager.videoErrorEvent -= VideoStreamError;
		
		TapjoyAndroidManager.displayAdResponseFailedEvent -= displayAdFailed;
		TapjoyAndroidManager.displayAdResponseSucceededEvent -= displayAdSucceeded;
		
		TapjoyAndroidManager.videoReadyEvent -= VideoAdReady;
	}

	void VideoStreamComplete()
	{
		// The sweeper is added before the display refresh so that the label reads the new amount.
		// Each completion grants one, with no limit applied here.
		SweeperManager.SweeperBought( 1);
		SweeperAmountUpdate.UpdateSweeperAmount();
	}
	
	void VideoStreamError( string text)
	{
		Debug.Log ("VideoStreamError "+ text);
	}
	
	void displayAdFailed(string error)
	{
		Debug.Log ("Display Ad Response Failed "+ error);
	}
	
	void displayAdSucceeded()
	{
		Debug.Log ("Display Ad Response Succeeded");
	}
	
	void VideoAdReady()
	{
		Debug.Log ("Video Ad Ready To Play");
	}
}
