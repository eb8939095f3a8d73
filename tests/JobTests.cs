using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test a job, through the scenes as the start builds them.</summary>
public class JobTests
{
	[Fact]
	public void EntryMarksLoadingAndLoadsTheGame()
	{
		// Fresh runs a single frame, and Engine.Frame ends by carrying out any level requested
		// during it, so Scene1 is loaded by now; Current_Scene is a static, which the scene change
		// leaves alone.
		Fresh("LoadingScene");
		Assert.Equal(Constants.Android_Scene.LOADING, Constants.Current_Scene);
		Assert.Equal("Scene1", Application.loadedLevelName);
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		Fresh("Menus");
		// Click goes through SendMessage, which does nothing on an inactive object, then runs one
		// frame so new scripts get their Start and a requested load happens.
		Click("MainMenu", "OnPlayButtonPressed");
		Assert.True(Active("LevelSelection"));
	}

	[Fact]
	public void SignInSavesTheFlagAndHidesTheButton_AndIsSilentOnTheNextStart()
	{
		Fresh("Menus");
		Click("MainMenu", "OnLoginPressed");
		Assert.True(PreferenceManager.HasLogIn);
		Assert.False(Active("SigIn_Btn"));

		// Load, unlike Fresh, keeps PlayerPrefs, so the rebuilt menu still has the saved sign-in.
		Load("Menus");
		Assert.False(Active("SigIn_Btn"));
	}

	[Fact]
	public void LeaderboardAndAchievementsAreShown()
	{
		Fresh("Menus");
		Click("MainMenu", "OnLoginPressed");
		PlayServicesManager.UnlockAchievement("ACHIEVEMENT_TEST");
		string printed = Printed(() =>
		{
			Click("MainMenu", "OnLeaderBoardPressed");
			Click("MainMenu", "OnAchievementsPressed");
		});
		Assert.Contains("leaderboards", printed);
		Assert.Contains("ACHIEVEMENT_TEST 100%", printed);
	}

	[Fact]
	public void LevelSelectionShowsTheSavedLevelAndGoesBackOrLoadsTheGame()
	{
		Fresh("Menus");
		PreferenceManager.setLevelNumber(3);
		Click("MainMenu", "OnPlayButtonPressed");
		// With level 3 saved, the buttons fall into three cases: Level2 below it with its collider
		// off, Level3 itself with its number and collider on, and Level4 above it.
		Assert.Equal(2, Get<tk2dSprite>("Level2").spriteId);
		Assert.False(Get("Level2").collider.enabled);
		Assert.Equal(0, Get<tk2dSprite>("Level3").spriteId);
		Assert.Equal("3", Text("Label3"));
		Assert.True(Get("Level3").collider.enabled);
		Assert.Equal(5, Get<tk2dSprite>("Level4").spriteId);

		Click("LevelSelection", "onBack");
		Assert.False(Active("LevelSelection"));

		Click("MainMenu", "OnPlayButtonPressed");
		Click("LevelSelection", "onLevelButton");
		Frames(0.1f);
		Assert.Equal("Scene1", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowKeysPanTheCamera()
	{
		Fresh("Scene1");
		Input.Hold(KeyCode.LeftArrow, true);
		Frames(1);
		// The key is let go before asserting because Input's held keys are static and Fresh does
		// not clear them.
		Input.Hold(KeyCode.LeftArrow, false);
		// Sixty frames held give x = -10 to one decimal place, about 10 units a second.
		Assert.Equal(-10, Get("Camera").transform.position.x, 1);
		Assert.Equal(0, Get("Camera").transform.position.z);
	}

	[Fact]
	public void DraggingTurnsTheCamera()
	{
		Fresh("Scene1");
		Drag(4, 3);
		// 16.67 / 4 and 12.5 / 3 both come to about 4.17 degrees per unit of drag, with the
		// vertical turn's sign flipped.
		Assert.Equal(16.67f, Get("Camera").transform.eulerAngles.y, 2);
		Assert.Equal(-12.5f, Get("Camera").transform.eulerAngles.x, 2);
	}

	[Fact]
	public void AutoFireShootsTheEnemyInTheAimingBox_AndTheFireButtonShowsPressAndRelease()
	{
		Fresh("Scene1");
		Get<MouseLook>("Camera").isMovementDisabled = true;
		Frames(1.5f);
		Assert.True(Active("Enemy0_0"));
		Get<MouseLook>("Camera").isMovementDisabled = false;
		Frames(0.7f);
		Assert.True(Active("Gun1MuzzleRight"));
		Frames(0.8f);
		Assert.False(Active("Enemy0_0"));
		Assert.True(Active("Enemy0_1"));
		Assert.Equal(10, Constants.killBonus);

		Click("Camera", "onDown");
		Assert.Equal(17, Get<tk2dSprite>("FireButton").spriteId);
		Click("Camera", "onUp");
		Assert.Equal(18, Get<tk2dSprite>("FireButton").spriteId);
	}

	[Fact]
	public void TheSelectedGunIsTheOneInPlay()
	{
		Fresh("Menus");
		// The gun is saved after Fresh, which wipes PlayerPrefs, and before Load, which keeps
		// them, so Scene1 is built with gun 3 chosen.
		PreferenceManager.setSelectedGun(3);
		Load("Scene1");
		Assert.True(Active("Gun3"));
		Assert.False(Active("Gun1"));
		Assert.Equal("FrontGreen", Get<Renderer>("Gun3Part10").material.mainTexture.name);
		Assert.Equal("SideGreen", Get<Renderer>("Gun3Part12").material.mainTexture.name);
		Frames(0.75f);
		Assert.False(Active("Enemy0_0"));
	}

	[Fact]
	public void ClearingTheAreaCompletesTheLevel_AndContinueMovesOn()
	{
		Fresh("Scene1");
		// ClearArea takes 362 frames: three waits of 120 with a one-frame drag between each pair.
		ClearArea();
		Assert.Equal(2, PreferenceManager.getLevelNumber());
		Assert.Contains("Level2", GA.API.Design.events);
		Assert.False(Get<MouseLook>("Camera").enabled);
		Assert.True(Active("LevelCompleteFail"));

		Click("LevelCompleteFail", "OnNext");
		Assert.False(Active("LevelCompleteFail"));
		Assert.Equal(200, Get("Player").transform.position.x);
		Assert.True(Active("Enemy1_0"));
		Assert.False(Active("SpawnManager0"));
		Assert.True(Get<MouseLook>("Camera").enabled);
	}

	[Fact]
	public void ResultScreenShowsAndSavesTheRewards()
	{
		Fresh("Scene1");
		ClearArea();
		Assert.True(Active("WinText"));
		Assert.True(Active("btnContinue"));
		// A fresh start holds 500 cash and 20 coins, the balances the store tests show, so 670 is
		// 500 plus the 170 reward and the coins are 20 plus the CoinsText reward.
		Assert.Equal("170", Text("CashText"));
		Assert.Equal(670, PreferenceManager.getPlayerCash());
		Assert.Equal(20 + int.Parse(Text("CoinsText")), PreferenceManager.getPlayerCoins());
		Assert.Equal(new[] { "1", "1", "1" }, new[] { "Plane1KillCount", "Plane2KillCount", "Plane3KillCount" }.Select(Text));
		Assert.True(Active("GoldMedal"));
		Assert.True(Active("DestroyText0"));
		Assert.False(Active("DestroyText5"));
		Frames(2.5f);
		Assert.True(Active("DestroyText5"));

		Click("LevelCompleteFail", "onLevelSelection");
		Assert.True(Active("LevelSelection"));
		Assert.False(Active("OtherRoot"));
		Assert.Equal("2", Text("Label2"));
		Click("LevelSelection", "onLevelButton");
		Assert.False(Active("LevelSelection"));
		Assert.False(Active("LevelCompleteFail"));
		Assert.Equal(200, Get("Player").transform.position.x);

		// Called on the script directly because LevelCompleteFail is inactive by now, so Click's
		// SendMessage would reach nothing.
		Get<LevelCompleteFailScript>("LevelCompleteFail").OnHome();
		Frames(0.1f);
		Assert.Equal("Menus", Application.loadedLevelName);
	}

	[Fact]
	public void StoreShowsBalancesAndMovesBetweenScreens_AndBackGoesToTheGame()
	{
		Fresh("Menus");
		// Marking the tutorial as shown keeps it closed; the tutorial test opens the store without
		// this.
		PreferenceManager.setStoreTutorialShowin();
		Click("MainMenu", "OnStoreButtonPressed");
		Assert.Equal("500", Text("txtCash"));
		Assert.Equal("20", Text("txtCoin"));
		Assert.False(Active("Locks0"));
		Assert.True(Active("Locks1"));
		Assert.True(Active("Selected0"));
		Assert.Equal("SELECT GUNS", Text("Title"));
		Click("Store", "OnNext");
		Assert.Equal("UPGRADE PLAYER", Text("Title"));
		Click("Store", "OnNext");
		Assert.Equal("UPGRADE SPECIALS", Text("Title"));
		Click("Store", "OnPrevious");
		Assert.Equal("UPGRADE PLAYER", Text("Title"));

		Click("Store", "OnBack");
		Frames(0.1f);
		Assert.Equal("Scene1", Application.loadedLevelName);
	}

	[Fact]
	public void StoreBuysAGunWithCoinsAndUpgradesItsRateWithCash()
	{
		Fresh("Menus");
		PreferenceManager.setStoreTutorialShowin();
		PreferenceManager.incrementPlayerCoins(30);
		Click("MainMenu", "OnStoreButtonPressed");
		Click("Store", "OnGun2");
		Assert.Equal("30", Text("txtPrice"));
		Click("Store", "OnBuy");
		// 20 + 30 = 50 coins less the price of 30 leaves 20.
		Assert.Equal("20", Text("txtCoin"));
		Assert.False(Active("Locks1"));

		Click("Store", "OnGun2");
		Assert.Equal(2, PreferenceManager.getSelectedGun());
		Assert.True(Active("Selected1"));
		Click("Store", "OnUpdate");
		Assert.Equal(42, PreferenceManager.getAirGunRate2());
		// The rate upgrade is paid in cash, 500 down to 100, so it cost 400.
		Assert.Equal("100", Text("txtCash"));
	}

	[Fact]
	public void StoreUpgradesHealthWithCashAndPowersWithCoins()
	{
		Fresh("Menus");
		PreferenceManager.setStoreTutorialShowin();
		PreferenceManager.incrementPlayerCash(500);
		PreferenceManager.incrementPlayerCoins(30);
		Click("MainMenu", "OnStoreButtonPressed");
		Click("Store", "OnNext");
		Click("Store", "OnHealth");
		Click("Store", "OnUpdate");
		Assert.Equal(110, PreferenceManager.getPlayeHealth());
		Assert.Equal("300", Text("txtCash"));
		// Cash of 500 + 500 = 1000 falls to 300, so health cost 700, and the next price is 1400,
		// twice that.
		Assert.Equal("1400", Text("txtPrice"));
		Click("Store", "OnPower");
		Click("Store", "OnUpdate");
		Assert.Equal(120, PreferenceManager.getPlayePower());

		Click("Store", "OnNext");
		foreach (string special in new[] { "OnAirStrike", "OnInvulnerability", "OnMineBomb" })
		{
			Click("Store", special);
			Click("Store", "OnUpdate");
		}
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PreferenceManager.getAirStrikeLevel(), PreferenceManager.getInvisiabilityLevel(), PreferenceManager.getMinesLevel() });
		// Coins go from 20 + 30 = 50 to 13, so 37 were spent over this test's upgrades.
		Assert.Equal("13", Text("txtCoin"));
	}

	[Fact]
	public void StoreTutorialFreesOneButtonAtATimeAndRunsOnce()
	{
		Fresh("Menus");
		Click("MainMenu", "OnStoreButtonPressed");
		string[] dialogs = { "welcomeDialog", "upgradeGunDialog", "upgradeGunDetailsDialog", "upgradeGunSuccessDialog",
			"upgradeShieldDetailDialog", "upgradeShieldSuccessDialog", "tutorialCompleteDialog" };
		Assert.Equal(new[] { "welcomeDialog" }, dialogs.Where(Active));
		Assert.False(Get("btnBack").collider.enabled);
		Click("StoreTutorial", "OnWelcomeContinuePressed");
		Assert.True(Get("btnUpgradeGun").collider.enabled);
		Assert.False(Get("btnShieldUpgrade").collider.enabled);
		Click("StoreTutorial", "OnUpgradeGunContinuePressed");
		Click("Store", "OnGun1");
		Click("Store", "OnUpdate");
		Assert.True(Active("upgradeGunSuccessDialog"));
		Click("StoreTutorial", "OnGunUpgradeSuccessContinue");
		Assert.True(Get("btnShieldUpgrade").collider.enabled);
		Click("StoreTutorial", "OnUpgradeShieldContinuePressed");
		Click("Store", "OnNext");
		Click("Store", "OnNext");
		Click("Store", "OnAirStrike");
		Click("Store", "OnUpdate");
		Assert.True(Active("upgradeShieldSuccessDialog"));
		Click("StoreTutorial", "OnShieldUpgradeSuccessContinue");
		Click("StoreTutorial", "OnCompleteTutorialContinue");
		Assert.True(Get("btnBack").collider.enabled);
		Assert.True(PreferenceManager.getStoreTutorialShown());

		Click("Store", "OnBack");
		// Load rebuilds Menus with PlayerPrefs kept, so the store opened next starts with the
		// tutorial already marked as shown.
		Load("Menus");
		Click("MainMenu", "OnStoreButtonPressed");
		Assert.False(Active("StoreTutorial"));
	}

	[Fact]
	public void AdsShowTheBanner_AndLoadAnInterstitialForTheResultScreen()
	{
		Fresh("Menus");
		string printed = Printed(() =>
		{
			// Fresh has reset isBannerLoaded and the interstitial state, so the output here and
			// the DONE_LOADING after the Play click come from this test's own calls.
			AdManager.showAdmob();
			AdManager.hideAdmob();
			AdManager.showAdmob();
		});
		Assert.Contains("banner YOUR_MOPUB_BANNER_AD_UNIT_ID shown", printed);
		Assert.Contains("banner hidden", printed);
		Assert.Contains("banner shown", printed);

		Click("MainMenu", "OnPlayButtonPressed");
		Assert.Equal(MoPubAndroidManager.INTERSTITIAL_STATES.DONE_LOADING, MoPubAndroidManager.INTERSTITIAL_AD_STATE);
		Load("Scene1");
		Assert.Contains("interstitial shown", Printed(ClearArea));
		Click("LevelCompleteFail", "OnRetry");
		Assert.Equal(MoPubAndroidManager.INTERSTITIAL_STATES.DONE_LOADING, MoPubAndroidManager.INTERSTITIAL_AD_STATE);
	}
}
