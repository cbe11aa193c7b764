/*
 * While the shared static quake flag is set, shakes its object around its starting position in
 * three steps 0.5 s apart: raised 0.3 in y, then shifted 1.5 in x, then returned.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EarthQuake : MonoBehaviour
{
	private Vector3 origPos;

	public static bool quake = false;

	public EarthQuake()
	{
	}

	public virtual void Awake()
	{
		this.origPos = this.transform.position;
	}

	public virtual void Update()
	{
		// A new coroutine starts every frame, so during a quake many overlap at different steps
		// and the object jitters among the three positions.
		this.StartCoroutine(this.Shake());
	}

	public virtual IEnumerator Shake()
	{
		if (quake)
		{
			float raisedY = this.origPos.y + 0.3f;
			float shiftedX = this.origPos.x + 1.5f;
			Vector3 position = this.transform.position;
			position.y = raisedY;
			this.transform.position = position;
			yield return new WaitForSeconds(0.5f);
			Vector3 shiftedPosition = this.transform.position;
			shiftedPosition.x = shiftedX;
			this.transform.position = shiftedPosition;
			yield return new WaitForSeconds(0.5f);
			this.transform.position = this.origPos;
			yield return new WaitForSeconds(0.5f);
		}
	}

	public virtual void Main()
	{
	}
}
