/*
 * Drives the end-of-level screen for both success and failure. Enabling the object does the work:
 * it silences enemies, starts the stat and button tweens, and grades the run into a medal from the
 * stopped timer. It then resets the enemy counters, records no-hit achievements and shows an
 * interstitial. Last, setValues fills in rewards and kill counts, and it needs the medal already
 * computed. The button handlers then leave the screen: OnRetry and OnHome reset global state and
 * load a scene, onLevelSelection swaps to the level panel, and OnNext raises the static
 * OnContinuePressed event, which LevelSwitchHandler uses to move the player to the next stage.
 */
using UnityEngine;
using System;



/*** Script to handle app screen when PC is dead.... replay podtion comes up. ***/
public class LevelCompleteFailScript : MonoBehaviour
{

	public RateUsScript rateUs;
	public HudScript hud;
	public PlayerScript player;
	public AudioSource failSound, completeSound;
	private EnemySpawnManager spawnManager;
	public TextMesh CashText, CoinsText, PlayerHealthText, Plane1KillCount, Plane2KillCount, Plane3KillCount, Plane4KillCount, Plane5KillCount, Plane6KillCount;
	public GameObject WinText, FailText,btnRetry,btnContinue,MedalsRoot,GoldMedal,SilverMedal,BrawnsMedal;
	bool IslevelFail = true;
	int Cash = 200;
	int Coins = 3;
	int PlayerHealth = 100;
	int EnemyScore = 20;
	int TankScore = 3;
	int HelicopterScore = 2;

	/// <summary>
	/// Grade of the current run. OnEnable sets it before setValues reads it to choose which medal
	/// object to show.
	/// </summary>
	Constants.Medals MEDAL;
	/// <summary>
	/// Index of the next stat section whose scale tween has finished; animDone advances it.
	/// </summary>
	int counter=0;

	public tk2dCamera CameraLevelWinFail;
	public float tweenTime = .5f;
	public GameObject medalParent;
	public GameObject LevelSelectionPanel;
	public GameObject OtherRoot;
	public GameObject[] DestroySections;
	public GameObject[] DestroyText;
	public GameObject Home_Btn;
	public GameObject Continue_Btn;
	public GameObject Retry_Button;
	
	/// <summary>
	/// Raised by OnNext. LevelSwitchHandler subscribes while it is enabled and answers by loading
	/// the next stage.
	/// </summary>
	public static event Action OnContinuePressed; 



	// Use this for initialization
	void Start()
	{

	}

	void OnEnable()
	{


		stopAllEnemySounds();
		// Reset before animateStats because each tween completion callback reads and advances
		// counter; a stale value from an earlier showing would index past the arrays.
		counter = 0;
		animateStats();

		// Computed before setValues runs, because setValues picks the medal object from MEDAL.
		// Constants.totalEnemies is read here, before the next line zeroes it.
		MEDAL = calculateMedals(player.timer.stopTime());
		Constants.totalEnemies = 0;
		Constants.totalSpawn = 0;

		// to unlock untouchable achievements
		if(Constants.isGotHit == false)
		{
			// The no-hit count is raised first and then read back, so each of the thresholds 1, 5,
			// 10 and 50 unlocks its achievement on the level where the count reaches it; other
			// counts unlock nothing.
			PreferenceManager.upgradeUntouchable(1);
			int untouchCount = PreferenceManager.getUntouchable();
			
			switch(untouchCount)
			{
			case 1:
				
				PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_1");
				break;
			case 5:
				
				PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_2");
				break;
			case 10:
				
				PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_3");
				break;
			case 50:
				
				PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_4");
				break;
			}
		}
		
		AdManager.ShowMopubInterstitial();
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		setValues();
		
		
		if (!PreferenceManager.HasRatedUs)
		{
			Constants.RATEUS_COUNTER++;
			// Counts showings of this screen. With SHOW_RATEUS_VALUE set to 3, the prompt appears
			// on the 3rd, 6th and 9th showings, until the player has rated.
			if ((Constants.RATEUS_COUNTER % Constants.SHOW_RATEUS_VALUE) == 0)
			{
				rateUs.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// killTime is the time allowed for all enemies. Gold needs a finish within half of it and
	/// silver within 80%, both rounded up. Example: killTime 25 gives gold at 13 or less and silver
	/// at 20 or less, so a time of 15 earns silver and 21 earns bronze. With no enemies both limits
	/// are 0, so only a time of 0 earns gold.
	/// </summary>
	Constants.Medals calculateMedals(float levelTime)
    {

		float killTime = Constants.totalEnemies*Constants.TIME_PER_KILL;
        float goldTime = Mathf.Ceil(killTime * 0.5f);
        float silverTime = Mathf.Ceil(killTime * 0.8f);

      
        if( levelTime <= goldTime)      return Constants.Medals.GOLD;
		else if( levelTime <= silverTime)    	return Constants.Medals.SILVER;
		else									return Constants.Medals.BRONZE;
	}

	void animateStats()
	{

		for (int i = 0; i < DestroySections.Length; i++)
		{
			// Sections grow to 1.2 scale one after another, 0.5 s apart, and each completion calls
			// animDone. setUseEstimatedTime runs the tweens on real time rather than scaled game
			// time.
			LeanTween.scale(DestroySections[i].gameObject,new Vector3(1.2f,1.2f,1),0.3f).setUseEstimatedTime(true).setDelay(i*0.5f).setOnComplete(animDone);
		}

		// Slides the buttons onto the screen; OnRetry and onLevelSelection slide them back out to
		// 525 and -570.
		LeanTween.moveLocalX(Continue_Btn, 109, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button, 109, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn, -222, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);

	}




	void animDone()
	{
		// Sections finish in the order of their delays, so counter matches the section that just
		// completed. DestroyText needs at least as many entries as DestroySections.
		DestroyText[counter].SetActive(true);
		LeanTween.scale(DestroySections[counter].gameObject,new Vector3(1,1,1),0.1f).setUseEstimatedTime(true);
		counter++;
	}



	void ShowMopub()
	{
		Debug.Log ("****************Mopub");
		AdManager.ShowMopubInterstitial ();
	}

	//set the Parameterss in GUI
	private void setValues()
    	{

		float playerHealth = player.getHealth();
		// The spawn manager is looked up by tag on each call, so the scene must hold an object
		// tagged SpawnManager with an EnemySpawnManager, or the next lines throw.
		spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager> ();
		// The cash reward is the kill bonus plus, on success only, the stage completion cash. The
		// coin reward is the stage bonus worked out from remaining health. The first feeds
		// CashText and player cash, the second CoinsText and player coins.
		int scoreToAdd = Constants.killBonus + (Constants.isGameOver == true ? 0 : spawnManager.getLevelManager().calculateStageCompletionCash());
		int cashToAdd = spawnManager.getLevelManager().calculateStagebonus (playerHealth);

		CashText.text = scoreToAdd.ToString();
		CoinsText.text = cashToAdd.ToString();


			if (playerHealth < 0)
		{
			playerHealth = 0;
		}

		if(Constants.isGameOver)
		{
			GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Failure");
			// A failed level grants no coins, so the coin text is redrawn as 0 below; the cash
			// reward, which is then the kill bonus alone, is still paid.
			cashToAdd = 0;
			WinText.gameObject.SetActive(false);
			btnRetry.SetActive(true);
			btnContinue.SetActive(false);
			FailText.gameObject.SetActive(true);
			WinText.gameObject.SetActive(false);

			CoinsText.text = cashToAdd.ToString ();
		}
		else
		{
			GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Success");
			PlayServicesManager.SubmitScore (PreferenceManager.getLevelNumber ());
			WinText.gameObject.SetActive(true);
			FailText.gameObject.SetActive(false);
			btnRetry.SetActive(false);
			btnContinue.SetActive(true);
			MedalsRoot.gameObject.SetActive(true);


			// Only the object for the current grade is enabled; the other two are turned off.
			if(MEDAL == Constants.Medals.BRONZE){
				BrawnsMedal.gameObject.SetActive(true);
				GoldMedal.gameObject.SetActive(false);
				SilverMedal.gameObject.SetActive(false);
			}else if(MEDAL == Constants.Medals.GOLD){
				GoldMedal.gameObject.SetActive(true);
				BrawnsMedal.gameObject.SetActive(false);
				SilverMedal.gameObject.SetActive(false);
			}else if(MEDAL == Constants.Medals.SILVER){
				SilverMedal.gameObject.SetActive(true);
				GoldMedal.gameObject.SetActive(false);
				BrawnsMedal.gameObject.SetActive(false);
			}
			// The medal drops into view after a one-second delay; the exit handlers move it back
			// up to 240.
			LeanTween.moveY(medalParent,-70,1f).setEase(LeanTweenType.easeInBack).setDelay(1).setUseEstimatedTime(true);
		}

   
		// Rewards are credited each time the screen is enabled, on success and failure alike.
		PreferenceManager.incrementPlayerCoins(cashToAdd);
		PreferenceManager.incrementPlayerCash(scoreToAdd);

		Plane1KillCount.text = Constants.kill_count_classic1.ToString();
		Plane2KillCount.text = Constants.kill_count_classic2.ToString();
		Plane3KillCount.text = Constants.kill_count_planeMg.ToString();
		Plane4KillCount.text = Constants.kill_count_planeRocket.ToString();
		Plane5KillCount.text = Constants.kill_count_copter.ToString();
		Plane6KillCount.text = Constants.kill_count_bomberMirage.ToString();

	}

	public void OnRetry()
	{
		
		LeanTween.moveLocalX(Continue_Btn, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn, -570, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveY(medalParent,240,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);


		// Global run state is cleared and Methods.resumeGame is called before the scene loads. An
		// interstitial is requested now so that one can be ready for the next end screen.
		Constants.isGotHit = false;
		Constants.reset();
		Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		AdManager.LoadMopubInterstitial();
		Application.LoadLevel("LoadingScene");
	}

	public void OnHome()
	{
		LeanTween.moveY(medalParent,240,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		Constants.reset();
		Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Application.LoadLevel("Menus");
	}

	public void onLevelSelection()
	{


		LeanTween.moveLocalX(Continue_Btn, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn, -570, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);

		// False tells LevelSelection it was opened from this screen. It then slides to a different
		// position, and its level button continues in place through OnNext instead of loading
		// LoadingScene.
		Constants.LevelSwitchFromMenu = false;
		LevelSelectionPanel.SetActive(true);
		OtherRoot.SetActive(false);
	}

	public void OnNext()
	{
		
		LeanTween.moveY(medalParent,240,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		// The scene is marked as gameplay only when a handler exists to move the player; the
		// screen hides itself either way.
		if (OnContinuePressed !=null) {
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			OnContinuePressed();
		}
		Methods.stopSound (completeSound);
		gameObject.SetActive (false);

	}

	void animateText(TextMesh txt,float val)
	{
		// Counts the text up from 0 to val over 2 s after a 1 s delay, passing the TextMesh to
		// valueChanged as the update parameter.
		LeanTween.value(gameObject,valueChanged,0,val,2).setUseEstimatedTime(true).setOnUpdateParam(txt).setDelay(1);
	}


	void valueChanged(float val,object obj)
	{
		TextMesh txt = (TextMesh)obj;

		// The cast truncates toward zero, so 12.9 shows as 12.
		txt.text = ((int)val).ToString();
	}

	void stopAllEnemySounds()
	{
		// Stops every AudioSource on each object tagged enemy, so their sounds do not play over
		// the end screen.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for(int i=0;i<enemies.Length;i++)
		{
			AudioSource[] sounds = enemies[i].GetComponents<AudioSource>();
			
			for(int j=0;j<sounds.Length;j++)
			{
				Methods.stopSound(sounds[j]);
			}
		}
	}

}
