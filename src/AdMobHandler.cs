/*
 * Shows AdMob interstitials and a banner, and grants one sweeper for every tenth interstitial the
 * user chose to watch. Awake sets the static instance, caches the first interstitial and creates a
 * hidden banner. ClickedInterstAd raises a flag. While the flag is set, the presenting event adds
 * to a persisted view count, and the dismissing event shows the reward or remaining-ads pane and
 * then clears the flag. GameOverShowAd and GameOverHideAd show the banner and then recreate it
 * hidden, and both share isBannerShown with the banner-loaded handler.
 */
using UnityEngine;
using System.Collections;

public class AdMobHandler : MonoBehaviour
{
	public static AdMobHandler instance;
	
	/// <summary>
	/// Number of clicked interstitials presented, stored in CryptoPlayerPrefs under adCountString
	/// so sweeper progress survives restarts.
	/// </summary>
	private int showingAd;
	
	private string adCountString = "AdShowCount";
	
	/// <summary>
	/// Every tenth counted view earns a sweeper; counts 10 and 20 reward, while count 13 shows 10 -
	/// 3 = 7 ads left.
	/// </summary>
	private int sweeperRewardAtView = 10;
	
	public GameObject sweeperAdShowedPane;
	public UILabel sweeperAdRemaining;
	
	/// <summary>
	/// Set only by ClickedInterstAd and cleared on dismissal, so only user-initiated interstitials
	/// count and show the pane.
	/// </summary>
	bool userClickedInterstAd;
	
	/// <summary>
	/// Counts GameOverShowAd calls in memory only, so it starts again at zero each session.
	/// </summary>
	int showingBannerAdCount;
	
	bool isBannerShown;
	
	#region Ad Initialization

	void Awake()
	{
		instance = this;
		
		AdMobAndroid.init("pub-YOUR_PUBLISHER_ID");
		Debug.Log("AdMob Initialize");
		
		// start caching the first interstitial
		AdMobAndroid.requestInterstital( "ca-app-pub-YOUR_PUBLISHER_ID/YOUR_INTERSTITIAL_AD_UNIT_ID" );
		AdMobAndroid.createBanner( "ca-app-pub-YOUR_PUBLISHER_ID/YOUR_BANNER_AD_UNIT_ID",AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter );
		// The banner exists from startup but stays hidden until the game-over screen shows it.
		AdMobAndroid.hideBanner(true);
	}

	void Start()
	{
		// Restores the persisted count, or 0 on the first run.
		showingAd = CryptoPlayerPrefs.GetInt( adCountString, 0);
	}

	void OnEnable()
	{
		// Listen to all impression-related events
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstDismissAd;
		AdMobAndroidManager.interstitialPresentingScreenEvent += interstViewingAd;
		AdMobAndroidManager.interstitialReceivedAdEvent += interstAdReady;
		
		AdMobAndroidManager.receivedAdEvent += adBannerReady;
	}
	
	void OnDisable()
	{
		// Remove all delegates
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstDismissAd;
		AdMobAndroidManager.interstitialPresentingScreenEvent -= interstViewingAd;
		AdMobAndroidManager.interstitialReceivedAdEvent -= interstAdReady;
		
		AdMobAndroidManager.receivedAdEvent -= adBannerReady;
	}
	
	void interstDismissAd()
	{
		Debug.Log ("Ad Dismissed -> Requesting New Ad & Refreshing Ad");
		// Requests the next interstitial at once so one is cached by the next fifth game over.
		AdMobAndroid.requestInterstital( "ca-app-pub-YOUR_PUBLISHER_ID/YOUR_INTERSTITIAL_AD_UNIT_ID" );
		AdMobAndroid.refreshAd();
		if( userClickedInterstAd)
		{
			//ShowSweeperAdPane
			if( showingAd % sweeperRewardAtView == 0)
			{
				// The presenting event has already incremented showingAd, so the check includes
				// the ad just closed.
				SweeperManager.SweeperBought(1);
				SweeperAmountUpdate.UpdateSweeperAmount();
				FlurryAndroid.logEvent("Sweeper Earned With Ads");
				if( Application.systemLanguage == SystemLanguage.Turkish)
				{
					sweeperAdRemaining.text = "1 ADET SÜPÜRGE \nKAZANDINIZ";
				}
				else
				{
					sweeperAdRemaining.text = "YOU EARNED \n1 SWEEPER";
				}
			}
			else
			{
				// Reads the stored count, which interstViewingAd keeps equal to showingAd; a count
				// of 17 gives 10 - 7 = 3 ads left.
				int adsLeft = sweeperRewardAtView - ( CryptoPlayerPrefs.GetInt( adCountString)%sweeperRewardAtView);
				if( Application.systemLanguage == SystemLanguage.Turkish)
				{
					sweeperAdRemaining.text = "SÜPÜRGE KAZANMAK IÇIN SON\n"+adsLeft+" REKLAM";
				}
				else
				{
					sweeperAdRemaining.text = adsLeft+" More Ads \nTo Earn Sweeper";
				}
			}
			// Cleared before the pane plays so a later interstitial shown without a click neither
			// counts nor shows the pane.
			userClickedInterstAd = false;
			StartCoroutine( _SweeperAdShowed() );
		}
	}

	void interstViewingAd()
	{
		if( userClickedInterstAd)
		{
			// Runs before dismissal, so interstDismissAd sees the updated count.
			showingAd++;
			CryptoPlayerPrefs.SetInt( adCountString, showingAd);
		}
		Debug.Log ("Ad Viewing");
	}
	
	void interstAdReady()
	{
		Debug.Log ("Ad Ready");
	}
	
	/// <summary>
	/// A banner load hides the banner unless _GameOverShowAd has shown it, so a refreshed ad
	/// appears only on the game-over screen.
	/// </summary>
	void adBannerReady()
	{
		AdMobAndroid.hideBanner( !isBannerShown);
	}
	
	IEnumerator _SweeperAdShowed()
	{
		sweeperAdShowedPane.SetActive( true);
		// Slides in over 0.6 s, holds, then slides up to y 800; the 0.8 s wait outlasts that tween
		// before the pane is parked at y -650 and disabled, ready to slide in again.
		TweenPosition.Begin( sweeperAdShowedPane, 0.6f, new Vector3(0,0,-300));
		yield return new WaitForSeconds(2.5f);
		TweenPosition.Begin( sweeperAdShowedPane, 0.6f, new Vector3(0,800,-300));
		yield return new WaitForSeconds(0.8f);
		sweeperAdShowedPane.transform.localPosition = new Vector3(0,-650f,-300);
		sweeperAdShowedPane.SetActive( false);
	}

	#endregion
	
	public static void ClickedInterstAd()
	{
		// The static helpers assume Awake has set instance, and they throw NullReferenceException
		// before then.
		instance.userClickedInterstAd = true;
	}
	
	public static void GameOverShowAd()
	{
		instance._GameOverShowAd();
	}
	
	void _GameOverShowAd()
	{
		showingBannerAdCount++;
		// Calls 5, 10, 15 and so on try an interstitial; if none is cached, that turn is skipped,
		// not deferred.
		if( showingBannerAdCount%5==0)
		{
			if( AdMobAndroid.isInterstitalReady())
			{
				AdMobAndroid.displayInterstital();
			}
		}
		AdMobAndroid.hideBanner( false);
		// Lets adBannerReady keep a newly loaded banner visible while the game-over screen is up.
		isBannerShown = true;
	}
	
	public static void GameOverHideAd()
	{
		instance._GameOverHideAd();
	}
	
	void _GameOverHideAd()
	{
		// Recreating the banner loads a fresh ad for the next game over and keeps it hidden until
		// then.
		AdMobAndroid.destroyBanner();
		AdMobAndroid.createBanner( "ca-app-pub-YOUR_PUBLISHER_ID/YOUR_BANNER_AD_UNIT_ID",AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter );
		AdMobAndroid.hideBanner( true);
		isBannerShown = false;
	}
}
