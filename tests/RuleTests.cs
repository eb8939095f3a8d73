/*
 * Drives the game's scenes through the Play helpers to check its rules end to end. Each test
 * starts from Fresh on a scene, sets PlayerPrefs, PreferenceManager or static Constants values
 * directly, then triggers handlers with Click or advances play with Frames and Drag. It reads back
 * stored values, object activity and label text. Unlocked, Slots and SecondsToNextShot are shared
 * helpers, and each of them or its test calls Fresh before anything else.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;
using static Play;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
	static bool Unlocked(string id)
	{
		// Reads loaded straight after LoadAchievements returns, so the callback must run
		// synchronously or Any meets null.
		IAchievement[] loaded = null;
		Social.LoadAchievements(achievements => loaded = achievements);
		return loaded.Any(a => a.id == id);
	}

	static string[] Slots(int level)
	{
		Fresh("Menus");
		PreferenceManager.setLevelNumber(level);
		Click("MainMenu", "OnPlayButtonPressed");
		// For each of the twelve level buttons, gives its sprite id with "+" appended when its
		// collider is enabled, so only the clickable slot carries "+".
		return Enumerable.Range(1, 12).Select(i => Get<tk2dSprite>("Level" + i).spriteId + (Get("Level" + i).collider.enabled ? "+" : "")).ToArray();
	}

	[Fact]
	public void LevelSlotsFollowTheLevelNumberOnEachPageOfTwelve()
	{
		Assert.Equal(new[] { "0+", "5", "5" }, Slots(1).Take(3));
		// Level 14 is the second slot of the second page: slot 1 shows id 2, slot 2 is the
		// clickable current one, slot 3 shows id 5.
		Assert.Equal(new[] { "2", "0+", "5" }, Slots(14).Take(3));
		Assert.Equal(Enumerable.Repeat("2", 11).Append("0+"), Slots(12));
		Assert.Equal("12", Text("Label12"));
	}

	[Fact]
	public void MedalLimitsScaleWithTheEnemyCount()
	{
		Fresh("Scene1");
		// calculateMedals is private, so it is called through reflection with a float time.
		MethodInfo medal = typeof(LevelCompleteFailScript).GetMethod("calculateMedals", BindingFlags.Instance | BindingFlags.NonPublic);
		LevelCompleteFailScript result = Get<LevelCompleteFailScript>("LevelCompleteFail");
		Constants.totalEnemies = 5;
		// With 5 enemies, 13 gives gold, 14 and 20 silver, and 21 bronze, so the limits fall
		// between 13 and 14 and between 20 and 21.
		Assert.Equal(new object[] { Constants.Medals.GOLD, Constants.Medals.SILVER, Constants.Medals.SILVER, Constants.Medals.BRONZE },
			new[] { 13f, 14f, 20f, 21f }.Select(time => medal.Invoke(result, new object[] { time })));
	}

	[Fact]
	public void UntouchableTiersUnlockAtOneAndFive_AndAHitStopsTheCount()
	{
		Fresh("Scene1");
		Social.localUser.Authenticate(signedIn => { });
		// Each activation of the result object counts one untouched area, so the first one reaches
		// tier 1.
		Get("LevelCompleteFail").SetActive(true);
		Assert.True(Unlocked("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_1"));
		Get("LevelCompleteFail").SetActive(false);
		Get("LevelCompleteFail").SetActive(true);
		Assert.Equal(2, PreferenceManager.getUntouchable());
		Assert.False(Unlocked("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_2"));
		// Setting 4 makes the next activation count 5, the second tier.
		PlayerPrefs.SetInt("Untouchable", 4);
		Get("LevelCompleteFail").SetActive(false);
		Get("LevelCompleteFail").SetActive(true);
		Assert.True(Unlocked("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_2"));

		Get("LevelCompleteFail").SetActive(false);
		// After 3.1 seconds of play the player has been hit, so the next result leaves the count
		// at 5 instead of raising it to 6.
		Frames(3.1f);
		Assert.True(Constants.isGotHit);
		Get("LevelCompleteFail").SetActive(true);
		Assert.Equal(5, PreferenceManager.getUntouchable());
	}

	[Fact]
	public void RateUsOpensOnEveryThirdResultUntilRated()
	{
		Fresh("Scene1");
		GameObject result = Get("LevelCompleteFail");
		// RateUs is hidden before each of six results and appears only on the 3rd and 6th.
		bool[] shown = Enumerable.Range(0, 6).Select(i =>
		{
			Get("RateUs").SetActive(false);
			result.SetActive(false);
			result.SetActive(true);
			return Active("RateUs");
		}).ToArray();
		Assert.Equal(new[] { false, false, true, false, false, true }, shown);

		// Once HasRatedUs is 1, three more results never open it.
		PlayerPrefs.SetInt("HasRatedUs", 1);
		Get("RateUs").SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			result.SetActive(false);
			result.SetActive(true);
		}
		Assert.False(Active("RateUs"));
	}

	[Fact]
	public void AShotDownPlayerSeesTheFailureWithOnlyTheKillBonus()
	{
		Fresh("Scene1");
		Frames(1.5f);
		// Damage 200 fails the area. Stored cash goes from 500 to 510 from the 10 shown, while
		// coins stay at 20 and the level stays at 1.
		Get<PlayerScript>("Player").setDamage(200);
		Assert.True(Active("FailText"));
		Assert.False(Active("MedalsRoot"));
		Assert.True(Active("btnRetry"));
		Assert.False(Active("btnContinue"));
		Assert.Equal("10", Text("CashText"));
		Assert.Equal("0", Text("CoinsText"));
		Assert.Equal(510, PreferenceManager.getPlayerCash());
		Assert.Equal(20, PreferenceManager.getPlayerCoins());
		Assert.Equal(1, PreferenceManager.getLevelNumber());
	}

	[Fact]
	public void StorePricesRiseWithTheLevelSteps()
	{
		Fresh("Menus");
		PreferenceManager.setStoreTutorialShowin();
		// Each stored level gives one price: gun rate raised by 7 gives 500, health 120 gives
		// 2100, air strike 6 gives 25 and mines 12 gives 57.
		PlayerPrefs.SetInt("AirStrikeLevel", 6);
		PlayerPrefs.SetInt("MinesLevel", 12);
		PlayerPrefs.SetInt("PlayerHealth", 120);
		PreferenceManager.upgradeAirGunRate1(7);
		Click("MainMenu", "OnStoreButtonPressed");
		string[] prices = new[] { "OnGun1", "OnHealth", "OnAirStrike", "OnMineBomb" }.Select(item =>
		{
			Click("Store", item);
			return Text("txtPrice");
		}).ToArray();
		Assert.Equal(new[] { "500", "2100", "25", "57" }, prices);
	}

	[Fact]
	public void TooLittleCashOrTooFewCoinsOpensTheCoinPanelForThatCurrency()
	{
		Fresh("Menus");
		PreferenceManager.setStoreTutorialShowin();
		Click("MainMenu", "OnStoreButtonPressed");
		Click("Store", "OnHealth");
		// Default funds cannot pay for health, so the panel opens in cash mode and health stays
		// 100.
		Click("Store", "OnUpdate");
		Assert.True(Active("CoinBuyPanel"));
		Assert.True(Constants.CashSelected);
		Assert.Equal(100, PreferenceManager.getPlayeHealth());

		Click("Store", "OnGun4");
		// Gun 4 is paid in coins, so the same shortage clears CashSelected and the gun stays
		// locked.
		Click("Store", "OnBuy");
		Assert.False(Constants.CashSelected);
		Assert.False(PreferenceManager.getIsGunUnLocked(4));
	}

	[Fact]
	public void BuyingAnUnlockedGunOrUpgradingALockedOneDoesNothing()
	{
		Fresh("Menus");
		PreferenceManager.setStoreTutorialShowin();
		PreferenceManager.setIsGunUnLocked(2, true);
		Click("MainMenu", "OnStoreButtonPressed");
		Click("Store", "OnGun2");
		Click("Store", "OnBuy");
		Click("Store", "OnGun3");
		Click("Store", "OnUpdate");
		// Neither click spends anything or changes gun 3's rate of 35.
		Assert.Equal(new[] { 500, 20, 35 }, new[] { PreferenceManager.getPlayerCash(), PreferenceManager.getPlayerCoins(), PreferenceManager.getAirGunRate3() });
		Assert.False(Active("CoinBuyPanel"));
	}

	[Fact]
	public void BuyingTheLastGunUnlocksTheAchievement()
	{
		Fresh("Menus");
		Social.localUser.Authenticate(signedIn => { });
		PreferenceManager.setStoreTutorialShowin();
		// 20 starting coins plus 160 make 180, exactly the cost of guns 2 to 4, since txtCoin ends
		// at "0".
		PreferenceManager.incrementPlayerCoins(160);
		Click("MainMenu", "OnStoreButtonPressed");
		Click("Store", "OnGun2");
		Click("Store", "OnBuy");
		Click("Store", "OnGun3");
		Click("Store", "OnBuy");
		Assert.False(Unlocked("ACHIEVEMENT_ID_PLACEHOLDER"));
		Click("Store", "OnGun4");
		Click("Store", "OnBuy");
		Assert.True(Unlocked("ACHIEVEMENT_ID_PLACEHOLDER"));
		Assert.Equal("0", Text("txtCoin"));
	}

	[Fact]
	public void AFullGunReloadsBeforeFiringAgain()
	{
		Fresh("Scene1");
		ClearArea();
		// Each area starts with the view where the last one left it: on the left enemy, then ahead.
		Click("LevelCompleteFail", "OnNext");
		Frames(2);
		Drag(4, 0);
		Frames(2);
		Drag(-4, 0);
		Frames(2);
		Click("LevelCompleteFail", "OnNext");
		ClearArea();
		Click("LevelCompleteFail", "OnNext");
		Frames(2);
		Drag(4, 0);
		// The 30th shot hides the last bullet icon. The reload text follows 0.25 seconds later,
		// and after 2.1 more seconds the count is back at 0.
		Assert.Equal(30, Constants.Bullet_Fired);
		Assert.False(Active("bullets0"));
		Frames(0.25f);
		Assert.True(Active("reloadText"));
		Assert.True(Active("Enemy3_1"));
		Frames(2.1f);
		Assert.Equal(0, Constants.Bullet_Fired);
		Assert.False(Active("reloadText"));
		Assert.True(Active("bullets4"));
		Frames(1.5f);
		// The enemy survives the reload and falls 1.5 seconds after firing resumes.
		Assert.False(Active("Enemy3_1"));
	}

	static float SecondsToNextShot(int rate)
	{
		Fresh("Menus");
		PlayerPrefs.SetInt("AirGunRate1", rate);
		Load("Scene1");
		int frames = 0;
		// Advances one frame at a time until the first bullet is counted, so the result is
		// accurate to one FRAME.
		for (; Constants.Bullet_Fired == 0; frames++)
			Engine.Frame(FRAME);
		return frames * FRAME;
	}

	[Fact]
	public void TheFiringIntervalFollowsTheStoredRate()
	{
		// A higher stored rate gives a shorter wait: 35 waits about 0.66 s and 95 about 0.11 s.
		Assert.InRange(SecondsToNextShot(35), 0.65f, 0.67f);
		Assert.InRange(SecondsToNextShot(42), 0.58f, 0.6f);
		Assert.InRange(SecondsToNextShot(95), 0.1f, 0.12f);
	}

	[Fact]
	public void PitchIsClampedAtSixtyDegrees_YawIsNot()
	{
		Fresh("Scene1");
		Drag(100, 100);
		Assert.Equal(-60, Get("Camera").transform.eulerAngles.x);
		Drag(0, -200);
		// Pitch stops at +60 even though the drag goes 200 down after 100 up. Yaw keeps
		// accumulating to 416.67, past a full turn.
		Assert.Equal(60, Get("Camera").transform.eulerAngles.x);
		Assert.Equal(416.67f, Get("Camera").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void ContinueWrapsToTheFirstAreaAfterTheLast()
	{
		Fresh("Scene1");
		LevelCompleteFailScript result = Get<LevelCompleteFailScript>("LevelCompleteFail");
		for (int i = 1; i <= 8; i++)
		{
			result.OnNext();
			// OnNext moves the player 200 along x per area: 200 through 1400, then 0 on the eighth
			// call.
			Assert.Equal(i % 8 * 200, Get("Player").transform.position.x);
		}
		Assert.True(Active("SpawnManager0"));
		Assert.False(Active("SpawnManager7"));
	}

	[Fact]
	public void RemovedAdsShowNoBannerAndNoInterstitial()
	{
		Fresh("Menus");
		// With AdsRemoved set to 1, no banner loads and no interstitial is loaded on play.
		PlayerPrefs.SetInt("AdsRemoved", 1);
		AdManager.showAdmob();
		Assert.False(AdManager.isBannerLoaded);
		Click("MainMenu", "OnPlayButtonPressed");
		Assert.Equal(MoPubAndroidManager.INTERSTITIAL_STATES.NOT_LOADED, MoPubAndroidManager.INTERSTITIAL_AD_STATE);

		// Even an interstitial requested by hand is not shown when an area is cleared.
		MoPubAndroid.requestInterstitalAd(AdManager.MP_AllInterstitial);
		Load("Scene1");
		Assert.DoesNotContain("interstitial shown", Printed(ClearArea));
	}

	[Fact]
	public void ALoadedInterstitialIsNotRequestedAgain()
	{
		Fresh("Menus");
		AdManager.LoadMopubInterstitial();
		// The second call finds the first load and only prints "already loaded".
		Assert.Contains("already loaded", Printed(AdManager.LoadMopubInterstitial));
	}

	[Fact]
	public void ARefusedSignInLeavesTheButtonAndTheFlag()
	{
		Fresh("Menus");
		// A refused sign-in keeps the sign-in button visible and HasLogIn false.
		Social.refuseSignIn = true;
		Click("MainMenu", "OnLoginPressed");
		Assert.True(Active("SigIn_Btn"));
		Assert.False(PreferenceManager.HasLogIn);
	}
}
