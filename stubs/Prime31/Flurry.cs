// Stand-in for Prime31's Flurry analytics plug-in for Android: prints each call as "Flurry: ...".
using System;

public static class FlurryAndroid
{
	static void Log(string s) => Console.WriteLine("Flurry: " + s);
	public static void onStartSession(string apiKey, bool flag1, bool flag2) => Log("session started");
	public static void logEvent(string eventName, bool isTimed = false) => Log((isTimed ? "timed event " : "event ") + eventName);
	public static void endTimedEvent(string eventName) => Log("timed event ended " + eventName);
}
