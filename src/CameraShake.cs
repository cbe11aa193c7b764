using System;
using UnityEngine;

/// <summary>
/// Adds a temporary rigidbody while the quake flag is set, so physics jostles the camera.
/// </summary>
[Serializable]
public class CameraShake : MonoBehaviour
{
	private Rigidbody body;

	public CameraShake()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Update()
	{
		this.Shake();
	}

	public virtual void Shake()
	{
		if (EarthQuake.quake && this.rigidbody == null)
		{
			// A rigidbody is added in every frame of the quake that has none; each is destroyed
			// 0.17 seconds later.
			this.body = (Rigidbody)this.gameObject.AddComponent("Rigidbody");
			Destroy(this.body, 0.17f);
		}
	}

	public virtual void Main()
	{
	}
}
