using System;
using UnityEngine;

/// <summary>
/// Behaviour depends on the tag of this object and of what it hit. Instances are enemies, the
/// player, trees and enemy shots.
/// </summary>
[Serializable()]
public class ExplodeOnImpact : MonoBehaviour
{
	private bool spawned = false;

	public static int EnemiesTotal = 10;
	public static int EnemiesRemaining = 10;

	public static bool IsDone = false;
	public static bool dead = false;

	public static bool IsMe = false;

	public Transform explosion;
	private Transform theClonedExplosion;

	public void Start()
	{
		// Enemy shots are spawned during play, so they leave the level's shared state alone; every
		// other instance's Start rewrites these shared counts and clears IsDone and dead.
		if (this.gameObject.tag == "enemyProjo")
			return;
		EnemiesRemaining = MoveAround.GlobalCount;
		EnemiesTotal = MoveAround.GlobalCount;
		Time.timeScale = 1;
		IsDone = false;
		dead = false;
	}

	public void OnCollisionEnter(Collision other)
	{
		if (this.gameObject.tag == "Enemy" && (other.gameObject.tag == "playerProjo"))
		{
			// Destroy is deferred to the end of the frame, so more contacts can arrive first.
			// Without this flag, scoring and the enemy count could run twice.
			if (spawned)
				return; // only run Destroy once

			spawned = true;
			Score.lvlScore 		= Score.lvlScore + 100;
			Score.score			= Score.score + 100;
			Destroy(this.gameObject); // Destroy the OBJ
			theClonedExplosion =  (Transform)Instantiate(explosion, transform.position, transform.rotation); // Instantiate explosion
			EnemiesRemaining = EnemiesRemaining - 1;
			return;
		}

		if (this.gameObject.tag == "Player" && (other.gameObject.tag == "enemyProjo"))
		{
			if (spawned)
				return; // only run Destroy once
			spawned = true;
			Score.lvlScore 		= Score.lvlScore - 100;
			Score.score			= Score.score - 100;
			Destroy(this.gameObject); // Destroy the OBJ
			theClonedExplosion =  (Transform)Instantiate(explosion, transform.position, transform.rotation); // Instantiate explosion
			dead = true;
			return;
		}

		// Trees explode on contact with anything.
		if (this.gameObject.tag == "Tree")
		{
			if (spawned)
				return; // only run Destroy once
			spawned = true;
			Destroy(this.gameObject); // Destroy the OBJ
			theClonedExplosion =  (Transform)Instantiate(explosion, transform.position, transform.rotation); // Instantiate explosion
			return;
		}

		if (this.gameObject.tag == "enemyProjo" && (other.gameObject.tag == "PlayerLaser"))
		{
			if (spawned)
				return; // only run Destroy once
			spawned = true;
			Destroy(this.gameObject); // Destroy the OBJ
			theClonedExplosion =  (Transform)Instantiate(explosion, transform.position, transform.rotation); // Instantiate explosion
			return;
		}
	}

	public void OnGUI()
	{
		if (EnemiesRemaining == 0)
		{
			GUI.Box(new Rect(0, 0, 250, 25), "Mission complete, find escape portal");
			// Set from OnGUI, so IsDone turns true on the first GUI pass after the last enemy
			// dies.
			IsDone = true;
		}
		else
		{
			GUI.Box(new Rect(0, 0, 150, 25), EnemiesRemaining + " Remaining Of " + EnemiesTotal);
		}
	}
}
