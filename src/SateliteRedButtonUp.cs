/*
 * When Player enters this trigger, a pressed-button object spawns where this button started and
 * its sound plays. Half a second later, TimeBomb.blow is set, one enemy is taken off the count and
 * this button is destroyed.
 */
using System;
using UnityEngine;
using System.Collections;

public class SateliteRedButtonUp : MonoBehaviour
{
	public Transform buttonDown;
	private Vector3 startPosition;

	public SateliteRedButtonUp()
	{
	}

	public void Awake()
	{
		this.startPosition = this.transform.position;
	}

	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Instantiate(this.buttonDown, this.startPosition, this.transform.rotation);
			this.audio.Play();
			yield return new WaitForSeconds(0.5f);
			TimeBomb.blow = true;
			ExplodeOnImpact.EnemiesRemaining--;
			Destroy(this.gameObject);
		}
	}

	public void Main()
	{
	}
}
