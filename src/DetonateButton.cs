/*
 * On the player's first entry, sets the blow flag on all three bomb classes and plays a sound.
 * After 0.6 s it adds 500 to both the level and total score, swaps in a pressed model, counts one
 * enemy as removed and destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DetonateButton : MonoBehaviour
{
	public Transform RedButtonDown;

	private Transform replaceButton;

	private bool DidIt;

	public DetonateButton()
	{
		this.DidIt = false;
	}

	public virtual void Awake()
	{
		this.DidIt = false;
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// DidIt stops a second entry during the wait from repeating the flags and points.
		if (other.gameObject.tag == "Player" && !this.DidIt)
		{
			this.DidIt = true;
			TimeBomb.blow = true;
			WindmillBomb.blow = true;
			AmmoTimeBomb.blow = true;
			this.audio.Play();
			yield return new WaitForSeconds(0.6f);
			Score.lvlScore += 500;
			Score.score += 500;
			this.replaceButton = (Transform)Instantiate(this.RedButtonDown, this.transform.position, this.transform.rotation);
			ExplodeOnImpact.EnemiesRemaining--;
			Destroy(this.gameObject);
			yield return new WaitForSeconds(2f);
		}
	}

	public virtual void Main()
	{
	}
}
