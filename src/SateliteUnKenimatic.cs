/*
 * Once TimeBomb.blow is set, each frame starts UnKen. After time seconds, UnKen makes the
 * SateliteCone rigidbody non-kinematic so physics can move it.
 */
using UnityEngine;
using System.Collections;

public class SateliteUnKenimatic : MonoBehaviour
{
	public float time;
	private Transform cone;

	public SateliteUnKenimatic()
	{
		this.time = 1;
	}

	public void Awake()
	{
		this.cone = GameObject.Find("SateliteCone").transform;
	}

	public void Update()
	{
		if (TimeBomb.blow)
			this.StartCoroutine(this.UnKen());
	}

	public IEnumerator UnKen()
	{
		yield return new WaitForSeconds(this.time);
		this.cone.rigidbody.isKinematic = false;
	}

	public void Main()
	{
	}
}
