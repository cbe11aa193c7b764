/*
 * Toggles scene fog each time the player enters. Turning fog off also starts the engine sound if
 * it isn't already playing.
 */
using System;
using UnityEngine;

[Serializable]
public class CavernDoor : MonoBehaviour
{
	private Transform engine;

	private GameObject doorBlock;

	private bool block;

	public CavernDoor()
	{
		this.block = true;
	}

	public virtual void Awake()
	{
		this.engine = GameObject.Find("Engine").transform;
		this.doorBlock = GameObject.Find("Cavern Door_Block");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if (RenderSettings.fog)
			{
				RenderSettings.fog = false;
				if (!this.engine.audio.isPlaying)
				{
					this.engine.audio.Play();
				}
			}
			else
			{
				RenderSettings.fog = true;
			}
		}
	}

	/// <summary>
	/// Any collider leaving makes the door block visible and solid, since block is set true in the
	/// constructor and never changed here.
	/// </summary>
	public virtual void OnTriggerExit()
	{
		if (this.block)
		{
			this.doorBlock.renderer.enabled = true;
			this.doorBlock.collider.isTrigger = false;
		}
	}

	public virtual void Main()
	{
	}
}
