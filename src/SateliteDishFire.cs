using System;
using UnityEngine;
using System.Collections;

public class SateliteDishFire : MonoBehaviour
{
	public float time;
	public Transform spawn;

	public SateliteDishFire()
	{
		this.time = 1;
	}

	public void Update()
	{
		// Each frame with blow set starts another Smoke, as SateliteUnKenimatic starts UnKen.
		if (TimeBomb.blow)
		{
			this.StartCoroutine(this.Smoke());
		}
	}

	/// <summary>
	/// Spawns the prefab at this object's pose after 'time' seconds, which defaults to 1.
	/// </summary>
	public IEnumerator Smoke()
	{
		yield return new WaitForSeconds(this.time);
		Instantiate(this.spawn, this.transform.position, this.transform.rotation);
	}

	public void Main()
	{
	}
}
