// Stand-in for Prime31's AdMob plug-in for Android: prints what it is asked and answers on a later frame, as the service does.
using System;
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroidManager
{
	public static Action receivedAdEvent, interstitialReceivedAdEvent, interstitialPresentingScreenEvent, interstitialDismissingScreenEvent;
}

public static class AdMobAndroid
{
	static bool banner, interstitialReady;

	static void Log(string s) => Console.WriteLine("AdMob: " + s);

	public static void init(string publisherId) => Log("init");

	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		banner = true;
		Log("banner created at " + placement);
		LoadBanner();
	}

	static void LoadBanner() => Engine.Later(() => {
		if (!banner) return;
		Log("banner ad received");
		AdMobAndroidManager.receivedAdEvent?.Invoke();
	});

	public static void refreshAd()
	{
		Log("banner refreshed");
		LoadBanner();
	}

	public static void hideBanner(bool hide) => Log(!banner ? "no banner" : hide ? "banner hidden" : "banner shown");

	public static void destroyBanner()
	{
		banner = false;
		Log("banner destroyed");
	}

	/// <summary>
	/// Every request succeeds on a later frame here; the real plug-in can also report a failed
	/// request, which this stub never does.
	/// </summary>
	public static void requestInterstital(string adUnitId)
	{
		Log("interstitial requested");
		Engine.Later(() => {
			interstitialReady = true;
			Log("interstitial received");
			AdMobAndroidManager.interstitialReceivedAdEvent?.Invoke();
		});
	}

	public static bool isInterstitalReady() => interstitialReady;

	public static void displayInterstital()
	{
		if (!interstitialReady) {
			Log("no interstitial ready");
			return;
		}
		interstitialReady = false;
		Log("interstitial displayed");
		Engine.Later(() => AdMobAndroidManager.interstitialPresentingScreenEvent?.Invoke());
		Engine.Later(() => {
			Log("interstitial closed by the viewer");
			AdMobAndroidManager.interstitialDismissingScreenEvent?.Invoke();
		}, 2);
	}
}
