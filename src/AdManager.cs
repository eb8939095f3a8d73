/*
 * Holds ad-network settings and static ad state, and wraps the MoPub banner and interstitial calls
 * for the game. The banner and interstitial load and show methods first check
 * PreferenceManager.AdsRemoved and do nothing once ads are removed, while hideAdmob always tries
 * to hide the banner. Each SDK call sits in a try with an empty catch, so an SDK exception is
 * swallowed and play continues. Interstitials need a load-then-show order: LoadMopubInterstitial
 * requests one, and ShowMopubInterstitial displays it only after MoPubAndroidManager reports
 * DONE_LOADING.
 */
using UnityEngine;

public class AdManager {
	public static bool isRateUsShowing;
	public const string PACKAGE_NAME = "com.example.flappybird.jungle";

	public static bool TAPJOY_INIT;
	public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";
	public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";
	public const string FB_LIKE = "https://www.facebook.com";

	public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
	public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

	public const string HeyzapSDK_PublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

	public const string PH_GAMELAUNCH	= "game_launch";
	public const string PH_GAMERESUME	= "game_resume";
	
	public const string PH_LEVELCOMPLETE	= "level_complete";
	public const string PH_STOREOPEN		= "store_open";	
	public const string PH_MAINMENU		= "main_menu";	


	public const int P_ANDROID = 0;
	public const int P_AMAZON = 1;

	public const int PLATFORM = P_ANDROID;



	public const string MP_BannerAd = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	
	public static bool isBannerLoaded;
	public static bool areAdsInitialized;
	public static bool isExitPressed;


	public static bool showInterstatialWhenLoaded;


	public static bool Islaunched = false;

	public static void cacheChartBoost()
	{
	}

	public static void showChartBoost()
	{
	}

	public static void loadBanner()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			try
			{
				// Set before createBanner so that later showAdmob calls unhide this banner instead
				// of creating another one.
				isBannerLoaded = true;
				
				MoPubAndroid.createBanner( MP_BannerAd, MoPubAdPlacement.TOP_CENTER);
				Debug.Log ("Banner is now Showing");
			}
			catch {}
		}
	}

	public static void showAdmob()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			try
			{
				// The first call creates the banner through loadBanner; later calls reuse it and
				// pass false to hideBanner to make it visible again.
				if(isBannerLoaded == false)
				{
					loadBanner();
					Debug.Log ("Banner was not loaded... now Creating");
				}
				else
				{
					MoPubAndroid.hideBanner(false);
					Debug.Log ("Banner is now again Showing");
				}
			}
			catch {}
		}
	}

	public static void hideAdmob()
	{
		try
		{
			MoPubAndroid.hideBanner(true);
			Debug.Log ("Banner is now Hide");
		}
		catch {}
	}

	public static void ShowPHContent(string tag)
	{

		if(PreferenceManager.AdsRemoved == true)
			return;
	}


	


	public static void LoadMopubInterstitial()
	{
		
		
		if (PreferenceManager.AdsRemoved == false)
		{
			try
			{
				// Skips the request while an interstitial is already loaded, so repeated calls do
				// not request again while one is waiting.
				if (MoPubAndroidManager.INTERSTITIAL_AD_STATE != MoPubAndroidManager.INTERSTITIAL_STATES.DONE_LOADING)
				{
					Debug.Log ("Interstitial is now loading");
					MoPubAndroid.requestInterstitalAd (MP_AllInterstitial);
				}
				else
					Debug.Log ("Interstitial is already loaded");
				
			} 
			catch
			{
			}
		}
	}

	public static void ShowMopubInterstitial()
	{
		
		if (PreferenceManager.AdsRemoved == false)
		{
			try
			{
				// Showing is attempted only once the load state is DONE_LOADING, and otherwise it
				// just logs. Callers must have called LoadMopubInterstitial earlier, as OnRetry
				// and LevelSelection do.
				if (MoPubAndroidManager.INTERSTITIAL_AD_STATE == MoPubAndroidManager.INTERSTITIAL_STATES.DONE_LOADING)
				{
					Debug.Log ("Interstitial is now Showing");
					MoPubAndroid.showInterstitalAd ();
				}
				else
					Debug.Log ("Interstitial is not ready");
				
			} 
			catch
			{
			}
		}
	}
}
