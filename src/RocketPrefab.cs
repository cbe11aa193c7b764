/*
 * Steers the rocket each frame by facing its waypoint and setting the rigidbody velocity toward it
 * at speed 50. The first target is InitWayPoint; hitting that object destroys it and retargets the
 * rocket to TankTurret. Hitting an Enemy destroys the rocket.
 */
using System;
using UnityEngine;

public class RocketPrefab : MonoBehaviour
{
	private float speed;
	private Transform wayPoint;
	private float damping;

	public RocketPrefab()
	{
		this.speed = 50;
		this.damping = 3;
	}

	public void start()
	{
	}

	public void Awake()
	{
		this.wayPoint = GameObject.Find("InitWayPoint").transform;
	}

	public void Update()
	{
		Vector3 pos = this.wayPoint.position;
		this.transform.LookAt(this.wayPoint);
		Vector3 dir = pos - this.transform.position;
		Vector3 vel = dir.normalized * this.speed;
		this.rigidbody.velocity = vel;
	}

	public void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			Destroy(this.gameObject);
		}
		else if (other.gameObject.tag == "InitWayPoint")
		{
			Destroy(other.gameObject);
			this.wayPoint = GameObject.Find("TankTurret").transform;
		}
	}

	public void Main()
	{
	}
}
