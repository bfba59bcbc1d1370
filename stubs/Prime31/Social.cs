// Stand-in for Prime31's Facebook and Twitter plug-ins for Android (and P31Error): prints what it is asked, answers on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class P31Error
	{
		public string message;
		public override string ToString() => message;
	}
}

public static class FacebookManager
{
	public static Action<string> dialogCompletedWithUrlEvent;
	public static Action<bool> facebookComposerCompletedEvent;
	public static Action<Prime31.P31Error> shareDialogFailedEvent;
}

public static class FacebookAndroid
{
	public static void init(bool printDebug) => Console.WriteLine("Facebook: init");

	public static void showFacebookShareDialog(Dictionary<string, object> parameters)
	{
		Console.WriteLine("Facebook: share dialog: " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		string link = parameters.TryGetValue("link", out object l) ? l as string : null;
		// The share always succeeds here: shareDialogFailedEvent is never raised, while the real
		// dialog can fail or be cancelled.
		Engine.Later(() => {
			Console.WriteLine("Facebook: shared");
			FacebookManager.dialogCompletedWithUrlEvent?.Invoke(link);
		});
	}
}

public static class TwitterManager
{
	public static Action<object> requestDidFinishEvent;
	public static Action<string> requestDidFailEvent;
	public static Action<bool> tweetSheetCompletedEvent;
}

public static class TwitterAndroid
{
	static bool loggedIn;

	static void Log(string s) => Console.WriteLine("Twitter: " + s);

	public static void init(string consumerKey, string consumerSecret) => Log("init");

	public static bool isLoggedIn() => loggedIn;

	public static void showLoginDialog()
	{
		Log("login dialog shown");
		Engine.Later(() => {
			loggedIn = true;
			Log("logged in");
		});
	}

	public static void postStatusUpdate(string status)
	{
		Log("status update: " + status);
		Engine.Later(() => TwitterManager.requestDidFinishEvent?.Invoke(status));
	}
}
