using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One area's enemies (tag "SpawnManager"). Inactive until the player is moved to its area.
/// </summary>
public class EnemySpawnManager : MonoBehaviour
{
	public static event Action OnLevelCompleted;

	private LevelManager levelManager = new LevelManager();
	private List<EnemyScript> enemies = new List<EnemyScript>();
	private bool completed;

	void Awake()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			EnemyScript enemy = transform.GetChild(i).GetComponent<EnemyScript>();
			if (enemy != null)
				enemies.Add(enemy);
		}
	}

	void OnEnable()
	{
		completed = false;
		foreach (EnemyScript enemy in enemies)
			enemy.gameObject.SetActive(true);
		Constants.totalEnemies = enemies.Count;
		Constants.totalSpawn = enemies.Count;
	}

	/// <summary>
	/// The level is complete once every enemy of the area is down.
	/// </summary>
	void Update()
	{
		if (completed)
			return;
		foreach (EnemyScript enemy in enemies)
			if (enemy.gameObject.activeSelf)
				return;
		completed = true;
		if (OnLevelCompleted != null)
			OnLevelCompleted();
	}

	public LevelManager getLevelManager()
	{
		return levelManager;
	}
}
