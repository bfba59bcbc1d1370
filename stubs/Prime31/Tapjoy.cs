// Stand-in for Prime31's Tapjoy plug-in for Android: prints what it is asked; a shown full-screen ad plays its video to the end.
using System;
using UnityEngine;

public static class TapjoyAndroidManager
{
	public static Action videoCompleteEvent, videoReadyEvent, displayAdResponseSucceededEvent;
	public static Action<string> videoErrorEvent, displayAdResponseFailedEvent;
}

public static class TapjoyAndroid
{
	static void Log(string s) => Console.WriteLine("Tapjoy: " + s);

	public static void init(string appId, string secretKey, bool debug) => Log("init");
	public static void setVideoCacheCount(int count) => Log("video cache " + count);
	public static void getFullScreenAd() => Log("full-screen ad requested");

	public static void showFullScreenAd()
	{
		Log("full-screen ad shown");
		Engine.Later(() => {
			Log("video played to its end");
			TapjoyAndroidManager.videoCompleteEvent?.Invoke();
		}, 2);
	}
}
