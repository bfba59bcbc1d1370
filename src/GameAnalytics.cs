/*
 * Reports play statistics to Flurry. Awake opens the session and sets the instance used by the
 * static GameStartedEvent. Start counts the launch and begins a timed Session Time event, which
 * pause, disable or quit end. isLoggingTimedEvent lets the timed event end only once and lets a
 * resume restart it.
 */
using UnityEngine;

public class GameAnalytics : MonoBehaviour {
	
	public static GameAnalytics instance;
	private string keyGameStarted = "AmountGameStarted";
	private bool isLoggingTimedEvent = true;
	
	private string eventGameTime = "Session Time";
	private string eventGameStarted = "Game Started";


	void Awake()
    {
        instance = this;
        FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY",false,false);
    }
	
	void OnEnable(){
		
		
		
	}

	// Use this for initialization
	void Start () {
		
		_EventGameStarted();
		
		_StartSessionTimeEvent();
		
		isLoggingTimedEvent = true;
	}
	
	void OnDisable(){

		_EndSessionTimeEvent();
		
	}
	
	void OnApplicationQuit(){
	
		_EndSessionTimeEvent();

	}
	
	
	void _EventGameStarted(){
		
		// On the first launch, the counter is stored as 1 and nothing is logged. Later launches
		// add one and log Game Started, so a stored 3 becomes 4.
		if(!CryptoPlayerPrefs.HasKey(keyGameStarted))
		{
			CryptoPlayerPrefs.SetInt(keyGameStarted,1);
		}else{
			int n = CryptoPlayerPrefs.GetInt(keyGameStarted,1)+1;
			CryptoPlayerPrefs.SetInt(keyGameStarted,n);
			
			Debug.Log ("Game Started "+CryptoPlayerPrefs.GetInt(keyGameStarted));
			
			FlurryAndroid.logEvent(eventGameStarted, false);
		}
	}
	
	void _StartSessionTimeEvent(){
		
	
		
	
		FlurryAndroid.logEvent(eventGameTime, true);
	
	}
	
	void _EndSessionTimeEvent(){
		
	
		
		// OnApplicationPause, OnDisable and OnApplicationQuit can each run as the app goes away,
		// and this flag ends the timed event at most once.
		if(isLoggingTimedEvent){
			FlurryAndroid.endTimedEvent(eventGameTime);
			isLoggingTimedEvent = false;
		}
	}
	
	void OnApplicationPause(bool pauseStatus){
		
		if(pauseStatus)
			_EndSessionTimeEvent();
		else if(!isLoggingTimedEvent){
			// A resume starts the timed event that the pause ended.
			_StartSessionTimeEvent();
			isLoggingTimedEvent = true;
		}
	}
	
	
	
	public static void GameStartedEvent(){
		instance._GameStartedEvent();
	}
	
	void _GameStartedEvent(){
		
		// Indices are logged 1-based, so selected ball index 0 is reported as Ball 1.
		string ballCounter = "Game Started: Using Ball "+(CustomizationHandler.GetSelectedBallIndex() + 1);
		string backgroundCounter = "Game Started: Using Background "+(CustomizationHandler.GetSelectedBackgroundIndex() + 1);
		
		string soundStats = "Game Started: ";
		// For example, sound muted with music on gives "Game Started: Sound Is Off Music Is On".
		if (CryptoPlayerPrefsX.GetBool("IsMuted")){
			soundStats += "Sound Is Off ";
		}else{
			soundStats += "Sound Is On ";
		}
		
		if (CryptoPlayerPrefsX.GetBool("IsMusicMuted")){
			soundStats += "Music Is Off";
		}else{
			soundStats += "Music Is On";
		}
		
		FlurryAndroid.logEvent(soundStats,false);
		FlurryAndroid.logEvent(ballCounter,false);
		FlurryAndroid.logEvent(backgroundCounter,false);
		
	}
	
	
}
