/*
 * This pickup spins while it waits. When Player touches it, it destroys itself, shows the Launcher
 * renderer and sets SmoothTankFollow.CanShoot. It also sets gotIt, which RocketLauncher needs
 * before it can fire.
 */
using System;
using UnityEngine;

public class RocketPickup : MonoBehaviour
{
	public static GameObject ShowLauncher;

	public RocketPickup()
	{
	}

	public static bool gotIt = false;

	public void Update()
	{
		this.transform.Rotate(0, 1, 0);
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "Player")
		{
			Destroy(this.gameObject);
			ShowLauncher.renderer.enabled = true;
			RocketPickup.gotIt = true;
			SmoothTankFollow.CanShoot = true;
		}
	}

	public void Main()
	{
		RocketPickup.ShowLauncher = GameObject.Find("Launcher");
	}
}
