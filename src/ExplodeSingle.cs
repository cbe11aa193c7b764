/*
 * Any collision at all spawns the explosion prefab at this object's position and rotation, then
 * destroys this object.
 */
using System;
using UnityEngine;

[Serializable()]
public class ExplodeSingle : MonoBehaviour
{
	public Transform explosion;
	private Transform theClonedExplosion;

	public void OnCollisionEnter()
	{
		theClonedExplosion =  (Transform)Instantiate(explosion, transform.position, transform.rotation); // Instantiate explosion
		Destroy(this.gameObject); // Destroy the barrel
	}
}
