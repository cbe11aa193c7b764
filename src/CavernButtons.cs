/*
 * When the player first enters a yellow button, it plays its sound, adds one to a shared static
 * count and, after 0.1 s, swaps itself for a pressed model. Once Update has seen the count at 3,
 * any later trigger entry on a remaining button removes the object named RedButtonDown and places
 * an unpressed red button at a fixed position.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CavernButtons : MonoBehaviour
{
	public Transform YellowButtonDown;

	public Transform RedButtonDown;

	public Transform RedButtonUp;

	private Transform replaceButton;

	private bool ready;

	private bool DidIt;

	public CavernButtons()
	{
		this.ready = false;
		this.DidIt = false;
	}

	public virtual void Awake()
	{
		this.ready = false;
		GlobalVar.cavernButtonCount = 0;
		this.DidIt = false;
	}

	public virtual void Update()
	{
		if (GlobalVar.cavernButtonCount == 3)
		{
			this.ready = true;
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// DidIt stops a second entry from counting again while the 0.1 s wait runs.
		if (other.gameObject.tag == "Player" && !this.DidIt)
		{
			this.DidIt = true;
			this.audio.Play();
			GlobalVar.cavernButtonCount++;
			yield return new WaitForSeconds(0.1f);
			this.replaceButton = (Transform)Instantiate(this.YellowButtonDown, this.transform.position, this.transform.rotation);
			Destroy(this.gameObject);
			this.DidIt = false;
		}
		if (this.ready)
		{
			GameObject redDown = GameObject.Find("RedButtonDown");
			Destroy(redDown);
			Vector3 position = new Vector3(-252.1154f, -92.43398f, -394.8531f);
			Instantiate(this.RedButtonUp, position, Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
