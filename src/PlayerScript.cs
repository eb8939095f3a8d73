using UnityEngine;

/// <summary>
/// The player (tag "Player"): moved from area to area, hit by the enemies.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	public MouseLook controlScript;
	public Timer timer;
	public HudScript hud;
	private float health;

	/// <summary>
	/// Starts a level in the area of startPos: its enemies come up, health is full and the guns may fire.
	/// </summary>
	public void moveplayer(Transform startPos, EnemySpawnManager spawnManager)
	{
		transform.position = startPos.position;
		startPos.gameObject.SetActive(true);
		spawnManager.gameObject.SetActive(true);
		health = PreferenceManager.getPlayeHealth();
		controlScript.resetRotations();
		controlScript.showGuns();
		controlScript.enableFireControl();
		timer.startTime();
	}

	public void hideGuns()
	{
		controlScript.Guns.SetActive(false);
	}

	public float getHealth()
	{
		return health;
	}

	/// <summary>
	/// A hit spoils the untouchable run. At zero health the level is lost, once.
	/// </summary>
	public void setDamage(float amount)
	{
		if (Constants.isGameOver)
			return;
		health -= amount;
		Constants.isGotHit = true;
		if (health <= 0)
		{
			Constants.isGameOver = true;
			hideGuns();
			controlScript.enabled = false;
			hud.lvlComplete();
		}
	}
}
