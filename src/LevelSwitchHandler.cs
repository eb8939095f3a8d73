/*
 * Moves the player through a cycle of stages, each a start position paired with the spawn manager
 * at the same index. startMovement begins at index 0. When a level completes, OnLevelComplete
 * advances the saved level and disables player control. The end screen's continue event then makes
 * onContinuePressed hide the current stage and move the player to the next one, wrapping to 0
 * after the last.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour
{
	
	public PlayerScript player;
	public HudScript hud;
	public Transform[] levelStartingPositions;
	public EnemySpawnManager[] levelSpawnManagers;
	
	private Transform currentStartPos;
	private EnemySpawnManager currentSpawnManager;
	
	/// <summary>
	/// Index of the next stage to use; incrementCounter wraps it to 0 at levelSpawnManagers.Length.
	/// With 8 stages it runs 1 to 7, then 0, 1 and so on.
	/// </summary>
	private int moveCounter = 1;
	
	void OnEnable()
	{
		// The static events are subscribed while enabled and removed in OnDisable, so a disabled
		// or destroyed handler is not called.
		EnemySpawnManager.OnLevelCompleted += OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed += onContinuePressed;
	}

	void OnDisable()
	{
		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;
	}
	
	
	// Use this for initialization
	void Start()
	{
		
	}

	public void startMovement()
	{
		moveCounter = 0;

		currentStartPos = levelStartingPositions[moveCounter % 8];
		currentSpawnManager = levelSpawnManagers[moveCounter % 8];
		player.moveplayer(currentStartPos,currentSpawnManager);
		incrementCounter();
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	public void OnLevelComplete()
	{
		player.hideGuns();
		hud.resetPowers();
		// The level is raised before the analytics event, so the event carries the new level
		// number.
		PreferenceManager.setLevelNumber( PreferenceManager.getLevelNumber() + 1 );
		GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber().ToString());
		player.controlScript.enabled = false;
		hud.lvlComplete();
	}

	void incrementCounter()
	{
		moveCounter++;
		moveCounter = moveCounter >= levelSpawnManagers.Length ? 0 : moveCounter;
	}

	int getRandomStartingPosition()
	{
		return Random.Range (0, levelSpawnManagers.Length);
	}

	public void onContinuePressed()
	{
		// Relies on startMovement having set currentSpawnManager and currentStartPos, since both
		// are used before being replaced.
		Constants.reset ();
		currentSpawnManager.gameObject.SetActive(false);
		currentStartPos.gameObject.SetActive(false);
		Transform newStartPos = levelStartingPositions[moveCounter];
		EnemySpawnManager newSpawnManager = levelSpawnManagers[moveCounter];
		player.moveplayer(newStartPos,newSpawnManager);
		incrementCounter ();
		currentSpawnManager = newSpawnManager;
		currentStartPos = newStartPos;
		player.controlScript.enabled = true;
	}
}
