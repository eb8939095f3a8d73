using UnityEngine;

public class LevelSelection : MonoBehaviour 
{
	public GameObject[] levels;
	public float tweenTime;
	int currentLevel;
	public LevelCompleteFailScript LevelScript;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Each page holds 12 level buttons. The slot index is (currentLevel - 1) % 12. For example,
	/// level 14 gives slot 1: slot 0 is shown completed, slot 1 is playable, and the rest are
	/// locked.
	/// </summary>
	void OnEnable()
	{

		AdManager.LoadMopubInterstitial();
		if(Constants.LevelSwitchFromMenu)
			LeanTween.moveLocalY(gameObject,0,tweenTime).setEase(LeanTweenType.easeOutBack);
		else LeanTween.moveLocalY(gameObject,-270,tweenTime).setEase(LeanTweenType.easeOutBack);


		
		currentLevel = PreferenceManager.getLevelNumber();

		for (int i=0;i< 12;i++)
		{
			if(i < (currentLevel-1)%12)
			{
				levels[i].collider.enabled =false;



				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(2);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;

				// This stops any ping-pong pulse left over from an earlier showing.
				LeanTween.cancel(levels[i]);
				
			}

			else if(i == (currentLevel-1)%12)
			{
				levels[i].collider.enabled =true;


				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(0);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();
				LeanTween.scale(levels[i].gameObject,new Vector3(1.2f,1.2f,1.0f),0.3f).setLoopPingPong();
				
			}
			else if(i > (currentLevel-1)%12)
			{
				levels[i].collider.enabled =false;


				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(5);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;

				LeanTween.cancel(levels[i]);
				
			}
		}



		
		// Multiples of 12 give slot 11, which the loop has already opened; this block opens it again
		// and logs the level.
		if(currentLevel%12 == 0)
		{
			levels[11].collider.enabled =true;


			levels[11].gameObject.GetComponent<tk2dSprite>().SetSprite(0);
			Debug.Log("CurrentLevel" + currentLevel);
			levels[11].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();
			LeanTween.scale(levels[11].gameObject,new Vector3(1.2f,1.2f,1.0f),0.3f).setLoopPingPong();
		}

		
	}

	/// <summary>
	/// The panel is deactivated first. The slide back uses the offset that matches where it was
	/// opened from.
	/// </summary>
	public void onBack()
	{
		gameObject.SetActive (false);
		if(Constants.LevelSwitchFromMenu)
			LeanTween.moveLocalY(gameObject,538.4f,tweenTime).setEase(LeanTweenType.easeOutBack);
		else LeanTween.moveLocalY(gameObject,270.4f,tweenTime).setEase(LeanTweenType.easeOutBack);
	}

	/// <summary>
	/// From the menu, a level button loads the game scene. From the result screen, it continues in
	/// place through OnNext.
	/// </summary>
	public void onLevelButton()
	{
		if(Constants.LevelSwitchFromMenu)
		{

			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
		}
		else
		{
			LeanTween.moveLocalY(gameObject,270.4f,tweenTime).setEase(LeanTweenType.easeOutBack);
			LevelScript.OnNext();
			LevelScript.OtherRoot.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
