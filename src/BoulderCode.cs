using System;
using UnityEngine;

/// <summary>
/// Steers a rigidbody toward a waypoint each frame and, on contact with the player or a player
/// projectile, opens the gates and removes itself.
/// </summary>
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
		this.speed = (float)20;
		this.StopDist = (float)80;
	}

	public virtual void Awake()
	{
		// With no waypoint assigned, the object tagged Player becomes the target; if neither
		// exists, Update has nothing to read.
		if (this.wayPoint == (UnityEngine.Object)null && (bool)UnityEngine.GameObject.FindWithTag("Player"))
		{
			this.wayPoint = UnityEngine.GameObject.FindWithTag("Player").transform;
		}
		this.theGate = UnityEngine.GameObject.Find("Gate_5").transform;
		this.otherGate = UnityEngine.GameObject.Find("Gate_4").transform;
		this.guardRail = UnityEngine.GameObject.Find("GuardRail_One");
		this.backStop = UnityEngine.GameObject.Find("BackStop").transform;
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 target = this.wayPoint.position;
		UnityEngine.Vector3 offset = target - this.transform.position;
		UnityEngine.Vector3 velocity = this.rigidbody.velocity;
		// Inside StopDist the velocity is zeroed, so with the default 80 the boulder halts 80
		// units short of the target.
		if (offset.magnitude < this.StopDist)
		{
			velocity = UnityEngine.Vector3.zero;
		}
		else
		{
			// Normalizing keeps the speed constant at the set value whatever the distance; 20 by
			// default.
			velocity = offset.normalized * this.speed;
		}
		this.rigidbody.velocity = velocity;
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision hit)
	{
		if (hit.gameObject.tag == "playerProjo" || hit.gameObject.tag == "Player")
		{
			this.theGate.transform.position = new UnityEngine.Vector3(1155.055f, 20.31772f * -1, 660.5284f);
			this.otherGate.transform.position = new UnityEngine.Vector3(1532.052f, 21.27467f * -1, 708.4946f);
			// Making the back stop a trigger lets things pass through it instead of colliding.
			this.backStop.collider.isTrigger = true;
			UnityEngine.Object.Destroy(this.guardRail);
			UnityEngine.Object.Destroy(this.gameObject);
			// Destroy takes effect at the end of the frame, so this transform is still readable
			// here for the explosion position.
			this.theClonedExplosion = (Transform)UnityEngine.Object.Instantiate(this.explosion, this.transform.position, this.transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
