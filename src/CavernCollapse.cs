using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Once the quake starts, replaces this object with the rocks prefab after delayTime seconds.
/// </summary>
[Serializable]
public class CavernCollapse : MonoBehaviour
{
	public Transform rocksPrefab;

	public float delayTime;

	private Transform rocks;

	public CavernCollapse()
	{
		this.delayTime = 1f;
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator FallDown()
	{
		if (EarthQuake.quake)
		{
			yield return new WaitForSeconds(this.delayTime);
			if (this.rocks != null)
				yield break;
			Destroy(this.gameObject);
			this.rocks = (Transform)Instantiate(this.rocksPrefab, this.transform.position, this.transform.rotation);
		}
	}

	public virtual void FixedUpdate()
	{
		// A new coroutine starts every physics step; while quaking, several may be waiting at once
		// until the object is destroyed. Only the first to finish drops the rocks.
		this.StartCoroutine(this.FallDown());
	}

	public virtual void Main()
	{
	}
}
