/*
 * Fires one rocket per pickup. Update starts fire every frame, but fire acts only when no shot has
 * been made, Space is pressed that frame and RocketPickup.gotIt is set.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RocketLauncher : MonoBehaviour
{
	private bool shot;
	public Transform bulletPrefab;
	public float velocity;
	public float speed;

	public RocketLauncher()
	{
		this.shot = false;
		this.velocity = 3000f;
		this.speed = 50f;
	}

	public static bool turn = false;
	

	public void Awake()
	{
		this.shot = false;
	}

	public void Update()
	{
		this.StartCoroutine(this.fire());
	}

	public IEnumerator fire()
	{
		if (!this.shot && Input.GetKeyDown(KeyCode.Space) && RocketPickup.gotIt)
		{
			this.shot = true;
			// The rocket spawns at the child LauncherSpawnPoint with no rotation and is pushed
			// along the launcher's forward axis.
			Transform rocket = (Transform)Instantiate(this.bulletPrefab, this.transform.Find("LauncherSpawnPoint").transform.position, Quaternion.identity);
			rocket.gameObject.tag = "Rocket";
			rocket.rigidbody.AddForce(this.transform.forward * this.velocity);
			turn = true;
			RocketPickup.gotIt = false;
			// Ten seconds after firing, the launcher object itself is destroyed.
			yield return new WaitForSeconds(10f);
			Destroy(this.gameObject);
		}
	}

	public void Main()
	{
	}
}
