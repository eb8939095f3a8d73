/*
 * Runs the main menu. It marks the scene as MENU, signs in again when an earlier login was saved,
 * and routes button presses to level selection, the store, and the Play Services leaderboard and
 * achievement views.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

	public GameObject StorePrefab;
	public GameObject SigIn_Btn;
	public GameObject LevelSelectScreen;

	// Use this for initialization
	void Start()
	{
		Constants.Current_Scene = Constants.Android_Scene.MENU;


        //for google login on every screen
		if(PreferenceManager.HasLogIn)
		{
			Social.localUser.Authenticate(OnAuthCB);
		}
		
		
	}
	
	// Update is called once per frame
	void Update()
	{
				
	}
	
	public void OnPlayButtonPressed()
	{
		// Tells LevelSelection it was opened from the menu, so choosing a level loads
		// LoadingScene.
		Constants.LevelSwitchFromMenu = true;
		LevelSelectScreen.gameObject.SetActive (true);
	}
	
	public void OnStoreButtonPressed()
	{
		Constants.StoreFromMenu = true;
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		StorePrefab.SetActive(true);
	}

	public void OnLoginPressed()
	{
		Social.localUser.Authenticate(OnAuthCB);
	}

	public void OnLeaderBoardPressed()
	{
		PlayServicesManager.ShowLeaderboard ();
	}

	public void OnAchievementsPressed()
	{
		PlayServicesManager.ShowAchievement ();
	}
	
	void OnAuthCB( bool result )
	{
		Debug.Log( "GPGUI: Got Login Response: " + result );
		// Only a successful sign-in is saved and hides the sign-in button; a failure leaves the
		// button in place so the player can try again.
		if(result)
		{
			PreferenceManager.HasLogIn = true;
			Social.LoadAchievements (OnLoadAC);
			SigIn_Btn.SetActive(false);
		}
	}

	public void OnLoadAC(UnityEngine.SocialPlatforms.IAchievement[] achievements )
	{
		Debug.Log( "GPGUI: Loaded Achievements: " + achievements.Length );
	}
	
}
