/*
 * Marks a bullet object and holds the explosion that goes with it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public Explosion explosionPrefab;
}
