/*
 * The player's first entry starts the cavern earthquake. It counts one enemy as removed, shows the
 * monkey head pickup, hides the elevator door and makes it passable, and destroys the monkey head
 * and its stand. It also plays the fuel car sound, sets the shared quake and pillar-fall flags and
 * opens the cavern door block, and 4 s later plays the door's crack sound.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EarthQuakeStart : MonoBehaviour
{
	private Transform sound;

	private GameObject monkey;

	private Transform monkeyPickup;

	private GameObject doorBlock;

	private GameObject crackSound;

	private GameObject stand;

	private GameObject elevatorDoor;

	private GameObject quakeTrigger;

	private bool canShake;

	public EarthQuakeStart()
	{
		this.canShake = true;
	}

	public virtual void Awake()
	{
		this.sound = GameObject.Find("Fuel Car").transform;
		this.monkey = GameObject.Find("Monkey_Head");
		this.monkeyPickup = GameObject.Find("MonkeyHeadPickup").transform;
		this.doorBlock = GameObject.Find("Cavern Door_Block");
		this.crackSound = GameObject.Find("Cavern Door 1");
		this.stand = GameObject.Find("GemStand");
		this.elevatorDoor = GameObject.Find("Elevator_Door");
		this.quakeTrigger = GameObject.Find("EarthQuakeTrigger");
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && this.canShake)
		{
			ExplodeOnImpact.EnemiesRemaining--;
			// Cleared at once, before the wait, so only the first entry runs the sequence.
			this.canShake = false;
			this.monkeyPickup.renderer.enabled = true;
			this.elevatorDoor.renderer.enabled = false;
			this.elevatorDoor.collider.isTrigger = true;
			Destroy(this.monkey);
			Destroy(this.stand);
			this.sound.audio.Play();
			EarthQuake.quake = true;
			PillarFall.fall = true;
			// CavernDoor's trigger exit can make this same block visible and solid again.
			this.doorBlock.renderer.enabled = false;
			this.doorBlock.collider.isTrigger = true;
			yield return new WaitForSeconds(4);
			this.crackSound.audio.Play();
		}
	}

	public virtual void Main()
	{
	}
}
