/*
 * When the player enters, plays the button sound and, after 0.5 s, replaces itself with a pressed
 * model and destroys both golden fences and their shield. The fences and shield are found by name
 * in Awake, so they must exist when the scene loads.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CavernRedButton : MonoBehaviour
{
	private Transform fence;

	private Transform fence2;

	private GameObject shield;

	public Transform RedButtonDown;

	public CavernRedButton()
	{
	}

	public virtual void Awake()
	{
		this.fence = GameObject.Find("Fence_Golden1").transform;
		this.fence2 = GameObject.Find("Fence_Golden2").transform;
		this.shield = GameObject.Find("Fence_Golden_Shield");
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.audio.Play();
			yield return new WaitForSeconds(0.5f);
			Vector3 position = this.transform.position;
			Instantiate(this.RedButtonDown, position, Quaternion.identity);
			Destroy(this.gameObject);
			Destroy(this.fence.gameObject);
			Destroy(this.fence2.gameObject);
			Destroy(this.shield);
		}
	}

	public virtual void Main()
	{
	}
}
