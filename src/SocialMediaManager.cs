/*
 * Shares a player's text to Facebook or Twitter through Android plugins, using static entry points
 * that forward to the instance set in Awake. The Facebook path adds a hashtag and opens a share
 * dialog whose link, name and caption are fixed fields, with the text as its description. The
 * Twitter path adds a hashtag and store link, then posts if the user is logged in or else opens
 * login. A successful tweet or a completed tweet sheet slides in a confirmation pane. Every other
 * outcome is only logged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SocialMediaManager : MonoBehaviour {
	
	/// <summary>
	/// The static share methods throw NullReferenceException until Awake sets this.
	/// </summary>
	static SocialMediaManager instance;
	string postRedirectLink = "https://itunes.apple.com/app/neon-beat/idYOUR_APP_STORE_ID";
	string postRedirectLinkName = "Neon Beat";
	string postCaption ="Neon Beat";
	
	private bool isLoggedIn;
	
	public GameObject twitterSharePane;

	void Awake()
	{
		instance = this;	
	}
	// Use this for initialization
	void Start () {
		FacebookAndroid.init( true);
		TwitterAndroid.init( "YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET" );
	}
	
	void OnEnable()
	{
		TwitterManager.requestDidFinishEvent += twitterPostSucceeded;
		TwitterManager.requestDidFailEvent += twitterPostFailed;
		TwitterManager.tweetSheetCompletedEvent += tweetSheetCompletedEvent;
		
		FacebookManager.dialogCompletedWithUrlEvent += facebookDialogCompletedEvent;
		FacebookManager.facebookComposerCompletedEvent += facebookComposerCompletedEvent;
		FacebookManager.shareDialogFailedEvent += HandleshareDialogFailedEvent;
	}
	
	void OnDisable()
	{
		TwitterManager.requestDidFinishEvent -= twitterPostSucceeded;
		TwitterManager.requestDidFailEvent -= twitterPostFailed;
		TwitterManager.tweetSheetCompletedEvent -= tweetSheetCompletedEvent;
		
		FacebookManager.dialogCompletedWithUrlEvent -= facebookDialogCompletedEvent;
		FacebookManager.facebookComposerCompletedEvent -= facebookComposerCompletedEvent;
		FacebookManager.shareDialogFailedEvent -= HandleshareDialogFailedEvent;
	}
	
	#region FB Handling
	
	public static void ShareViaFacebook(string postContent)
	{
		instance._ShareViaFacebook( postContent);
	}
	
	void _ShareViaFacebook(string postContent)
	{
		Debug.Log ("Facebook - ShareViaFacebook ");
		
		postContent += " #neonbeat";
		
		Debug.Log ("Facebook - ShareViaFacebook - LoggedIn => Share");
		
		Dictionary<string, object> dialogParams = new Dictionary<string, object> {
			{ "link", postRedirectLink },
			{ "name", postRedirectLinkName },
			{ "caption", postCaption },
			{ "description", postContent }
		};
		
		Dictionary<string, string> dictStr = new Dictionary<string, string>();
		// Each value is cast to string, so any non-string value added above would throw
		// InvalidCastException here.
		foreach( KeyValuePair<string,object> kvp in dialogParams){
			dictStr.Add (kvp.Key,(string) kvp.Value);
		}
		
		FacebookAndroid.showFacebookShareDialog(dialogParams);
	}

	void HandleshareDialogFailedEvent (Prime31.P31Error obj)
	{
		Debug.Log ("Error - HandleshareDialogFailedEvent"+ obj.ToString());
	}
	
	
	void FacebookPostMessageCompletionHandler( string error, object result )
	{
		// A null error means the post completed.
		if( error != null )
		{
			Debug.LogError( error );
		}
		else
		{
			Debug.Log ("Info - Facebook Post Message Completed");
		}
	}
	
	void facebookDialogCompletedEvent( string url )
	{
		Debug.Log( "Facebook - dialogCompletedEvent: " + url );
	}
	
	void facebookDialogFailedEvent( string error )
	{
		Debug.Log( "Facebook - dialogFailedEvent: " + error );
	}
	
	void facebookComposerCompletedEvent( bool didSucceed )
	{
		Debug.Log( "facebookComposerCompletedEvent did succeed: " + didSucceed );
	}
	
	#endregion
	
	#region Twitter Handling
	public static void ShareViaTwitter(string postContent)
	{
		instance._ShareViaTwitter( postContent);
	}
	
	void _ShareViaTwitter(string postContent)
	{
		Debug.Log ("Twitter - ShareViaTwitter ");
		
		postContent += " #neonbeat http://itunes.apple.com/app/idYOUR_APP_STORE_ID";
		// When not logged in, only the login dialog opens and the text is dropped, so the caller
		// must share again after login.
		if (TwitterAndroid.isLoggedIn()){
			// Post tweet.
			TwitterAndroid.postStatusUpdate( postContent);
		}else{
			// otherwise display the login dialog
			TwitterAndroid.showLoginDialog();
		}
	}	
	
	void tweetSheetCompletedEvent( bool didSucceed )
	{
		Debug.Log ("Twitter - tweetSheetCompletedEvent didSucceed: "+ didSucceed);
		// The confirmation pane plays whether or not didSucceed is true.
		StartCoroutine( _TwitterPostPane() );
	}
	
	void twitterPostSucceeded( object result )
	{
		Debug.Log( "Twitter - Successfully posted to Twitter "+result.ToString() );
		StartCoroutine( _TwitterPostPane() );
	}
	
	void twitterPostFailed( string error )
	{
		Debug.Log( "Twitter - Post failed: " + error );
	}
	
	IEnumerator _TwitterPostPane()
	{
		twitterSharePane.SetActive( true);
		// Uses the same timing as the sweeper pane: it slides in over 0.6 s, leaves for y 800
		// after 2.5 s, then resets to y -650 and hides.
		TweenPosition.Begin( twitterSharePane, 0.6f, new Vector3(0,0,-300));
		yield return new WaitForSeconds(2.5f);
		TweenPosition.Begin( twitterSharePane, 0.6f, new Vector3(0,800,-300));
		yield return new WaitForSeconds(0.8f);
		twitterSharePane.transform.localPosition = new Vector3(0,-650f,-300);
		twitterSharePane.SetActive( false);
		
	}
	#endregion
}
