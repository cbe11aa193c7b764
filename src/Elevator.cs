/*
 * Moves this elevator between two fixed heights and carries the Engine and Fuel Car along with it.
 * OnTriggerEnter parents both vehicles to it, closes the door and sets the static isOn. Update
 * then smooth-damps the y position toward the lower or upper stop each frame. The first SetDown or
 * SetUp timer of a trip clears isOn after 18 s and flips isUp for the next trip, and the timing
 * flag keeps only one such timer running per trip. OnTriggerExit unparents the vehicles, closes
 * the door and lets the turret shoot again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable()]
public class Elevator : MonoBehaviour
{
	public float smoothTime = 15;
	private float yVelocity = 0f;
	/// <summary>
	/// Set while an 18 s trip timer is waiting, so the timers started on later frames return at
	/// once.
	/// </summary>
	private bool timing = false;
	private Transform train;
	private Transform car;
	private Transform glass;
	private Transform sound;
	private GameObject door;

	public static object ambLight;

	public static bool isOn = false;
	public static bool isUp = true;

	public void Awake()
	{
		isOn = false;
		isUp = true;
		train = GameObject.Find("Engine").transform;
		car = GameObject.Find("Fuel Car").transform;
		train.light.enabled = false;
		// Keeps the scene's starting ambient color so the upward trip can restore it after the
		// descent blacks it out.
		ambLight = RenderSettings.ambientLight;
		door = GameObject.Find("Elevator_Door");
	}

	public void Update()
	{
		if (isOn)
		{
			if (isUp == true)
			{
				float newPosition = Mathf.SmoothDamp(transform.position.y, -93.74378f, ref yVelocity, smoothTime);
				transform.position = new Vector3(transform.position.x, newPosition, transform.position.z);
				// This is started every frame while moving, but only the trip's first one waits 18 s,
				// so the trip ends about 18 s after it begins, then flips isUp.
				StartCoroutine(SetDown());
			}
			else
			{
				float y = Mathf.SmoothDamp(transform.position.y, -0.7217388f, ref yVelocity, smoothTime);
				transform.position = new Vector3(transform.position.x, y, transform.position.z);
				StartCoroutine(SetUp());
			}
		}
	}

	/// <summary>
	/// Timed against the trip: going down, the door reopens 14 s after isOn is set, and going up
	/// 15.5 s after, both before the 18 s timer stops motion.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if (isUp == true)
			{
				TurretControl.canShoot = false;
				yield return new WaitForSeconds(1);
				// Parenting makes both vehicles follow the elevator's transform as Update moves
				// it.
				train.transform.parent = transform;
				car.transform.parent = transform;
				door.audio.Play();
				door.renderer.enabled = true;
				// Turning off the trigger makes the door a solid collider while the cabin moves.
				door.collider.isTrigger = false;
				yield return new WaitForSeconds(1);
				isOn = true;
				audio.Play();
				yield return new WaitForSeconds(4);
				RenderSettings.ambientLight = Color.black;
				RenderSettings.fogColor = Color.black;
				RenderSettings.fog = true;
				yield return new WaitForSeconds(2);
				train.transform.light.enabled = true;
				yield return new WaitForSeconds(8);
				door.audio.Play();
				door.renderer.enabled = false;
				door.collider.isTrigger = true;
			}
			else
			{
				TurretControl.canShoot = false;
				yield return new WaitForSeconds(1);
				train.transform.parent = transform;
				car.transform.parent = transform;
				door.audio.Play();
				door.renderer.enabled = true;
				door.collider.isTrigger = false;
				yield return new WaitForSeconds(1);
				isOn = true;
				audio.Play();
				yield return new WaitForSeconds(5);
				RenderSettings.ambientLight = (Color)ambLight;
				RenderSettings.fog = false;
				yield return new WaitForSeconds(1.5f);
				train.transform.light.enabled = false;
				EarthQuake.quake = false;
				car.audio.Stop();
				yield return new WaitForSeconds(9);
				door.audio.Play();
				door.renderer.enabled = false;
				door.collider.isTrigger = true;
			}
		}
	}

	public IEnumerator OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag != "Player")
			yield break;
		train.transform.parent = null;
		car.transform.parent = null;
		yield return new WaitForSeconds(1);
		door.audio.Play();
		door.renderer.enabled = true;
		door.collider.isTrigger = false;
		TurretControl.canShoot = true;
	}

	public IEnumerator SetUp()
	{
		if (isOn && !timing)
		{
			timing = true;
			yield return new WaitForSeconds(18);
			isOn = false;
			isUp = true;
			timing = false;
		}
	}

	public IEnumerator SetDown()
	{
		if (isOn && !timing)
		{
			timing = true;
			yield return new WaitForSeconds(18);
			isOn = false;
			isUp = false;
			timing = false;
		}
	}
}
