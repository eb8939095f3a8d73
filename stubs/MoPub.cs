// Stand-in for the MoPub ads plug-in (a plain stand-in, no ad service): a banner and one interstitial
// whose requests load at once; each call prints what it did.
using System;

public enum MoPubAdPlacement
{
	TOP_CENTER
}

public class MoPubAndroidManager
{
	public enum INTERSTITIAL_STATES
	{
		NOT_LOADED,
		DONE_LOADING
	}

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.NOT_LOADED;
}

public static class MoPubAndroid
{
	public static void createBanner(string adUnitId, MoPubAdPlacement position)
	{
		Console.WriteLine("[MoPub] banner " + adUnitId + " shown at " + position);
	}

	public static void hideBanner(bool shouldHide)
	{
		Console.WriteLine("[MoPub] banner " + (shouldHide ? "hidden" : "shown"));
	}

	public static void requestInterstitalAd(string adUnitId)
	{
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.DONE_LOADING;
		Console.WriteLine("[MoPub] interstitial " + adUnitId + " loaded");
	}

	public static void showInterstitalAd()
	{
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.NOT_LOADED;
		Console.WriteLine("[MoPub] interstitial shown");
	}
}
