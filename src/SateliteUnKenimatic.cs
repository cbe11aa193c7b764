using UnityEngine;
using System.Collections;

public class SateliteUnKenimatic : MonoBehaviour
{
	public float time;
	private Transform me;

	public SateliteUnKenimatic()
	{
		this.time = 1;
	}

	public void Awake()
	{
		this.me = GameObject.Find("SateliteCone").transform;
	}

	public void Update()
	{
		SateliteUnKenimatic self_ = this;
		// Each frame with blow set starts another UnKen. After 'time' seconds the cone becomes
		// physics-driven.
		if (TimeBomb.blow)
			this.StartCoroutine_Auto(self_.UnKen());
	}

	public IEnumerator UnKen()
	{
		yield return new WaitForSeconds(this.time);
		(this.me.rigidbody as Rigidbody).isKinematic = false;
	}

	public void Main()
	{
	}
}
