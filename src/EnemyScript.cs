/*
 * Gives each enemy a health pool that damage drains. At zero, the enemy adds its score and a kill
 * for its type to the shared Constants tallies, then switches itself off. While enabled, a
 * coroutine hits the tagged player every few seconds; each time the enemy is enabled, its health
 * is full again and the hits start over.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// An enemy plane (tag "enemy"): shot down by the guns, hitting the player while it flies.
/// </summary>
public class EnemyScript : MonoBehaviour
{
	public enum EnemyType
	{
		CLASSIC1,
		CLASSIC2,
		PLANE_MG,
		PLANE_ROCKET,
		COPTER,
		BOMBER_MIRAGE
	}

	private const float FULL_HEALTH = 30;
	private const float HIT_INTERVAL = 3;
	private const float HIT_DAMAGE = 5;

	public EnemyType type;
	public int score = 10;
	private float health;

	void OnEnable()
	{
		health = FULL_HEALTH;
		StartCoroutine(hitPlayer());
	}

	public void setDamage(float damage)
	{
		health -= damage;
		// Zero counts as down: three hits of 10 take 30 health to 0.
		if (health > 0)
			return;
		Constants.killBonus += score;
		switch (type)
		{
		case EnemyType.CLASSIC1:
			Constants.kill_count_classic1++;
			break;
		case EnemyType.CLASSIC2:
			Constants.kill_count_classic2++;
			break;
		case EnemyType.PLANE_MG:
			Constants.kill_count_planeMg++;
			break;
		case EnemyType.PLANE_ROCKET:
			Constants.kill_count_planeRocket++;
			break;
		case EnemyType.COPTER:
			Constants.kill_count_copter++;
			break;
		case EnemyType.BOMBER_MIRAGE:
			Constants.kill_count_bomberMirage++;
			break;
		}
		// Deactivating the object also stops its hitPlayer coroutine.
		gameObject.SetActive(false);
	}

	private IEnumerator hitPlayer()
	{
		while (true)
		{
			yield return new WaitForSeconds(HIT_INTERVAL);
			// The player is looked up by its tag at every hit.
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>().setDamage(HIT_DAMAGE);
		}
	}
}
