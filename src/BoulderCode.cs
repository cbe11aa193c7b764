/*
 * Chases a target, the Player-tagged object unless one is assigned, by setting its rigidbody
 * velocity each frame and stopping within StopDist of it. When the player or a player projectile
 * hits it, it moves two gates to set positions, makes the back stop a trigger so it stops
 * blocking, removes the guard rail and replaces itself with an explosion.
 */
using System;
using UnityEngine;

[Serializable]
public class BoulderCode : MonoBehaviour
{
	public Transform wayPoint;

	public float speed;

	public float StopDist;

	public Transform explosion;

	private Transform theClonedExplosion;

	private Transform theGate;

	private Transform otherGate;

	private GameObject guardRail;

	private Transform backStop;

	public BoulderCode()
	{
		this.speed = 20;
		this.StopDist = 80;
	}

	public virtual void Awake()
	{
		if (this.wayPoint == null && GameObject.FindWithTag("Player"))
		{
			this.wayPoint = GameObject.FindWithTag("Player").transform;
		}
		this.theGate = GameObject.Find("Gate_5").transform;
		this.otherGate = GameObject.Find("Gate_4").transform;
		this.guardRail = GameObject.Find("GuardRail_One");
		this.backStop = GameObject.Find("BackStop").transform;
	}

	public virtual void Update()
	{
		Vector3 target = this.wayPoint.position;
		Vector3 offset = target - this.transform.position;
		Vector3 velocity = this.rigidbody.velocity;
		// For example, a target 100 units away gives a velocity of 20 toward it, while one 50
		// units away stops the boulder.
		if (offset.magnitude < this.StopDist)
		{
			velocity = Vector3.zero;
		}
		else
		{
			velocity = offset.normalized * this.speed;
		}
		this.rigidbody.velocity = velocity;
	}

	public virtual void OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.tag == "playerProjo" || hit.gameObject.tag == "Player")
		{
			this.theGate.transform.position = new Vector3(1155.055f, -20.31772f, 660.5284f);
			this.otherGate.transform.position = new Vector3(1532.052f, -21.27467f, 708.4946f);
			this.backStop.collider.isTrigger = true;
			Destroy(this.guardRail);
			Destroy(this.gameObject);
			// Destroy takes effect at the end of the frame, so this position can still be read
			// here.
			this.theClonedExplosion = (Transform)Instantiate(this.explosion, this.transform.position, this.transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
