/*
 * At start, stacks 25 physics cubes into a 5-by-5 wall, one unit apart in x and y, at z = 50.
 */
using System;
using UnityEngine;

[Serializable]
public class BrickWallCode : MonoBehaviour
{
	public BrickWallCode()
	{
	}

	public virtual void Start()
	{
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				GameObject brick = GameObject.CreatePrimitive(PrimitiveType.Cube);
				brick.AddComponent(typeof(Rigidbody));
				brick.transform.position = new Vector3(j, i, 50);
			}
		}
	}

	public virtual void Main()
	{
	}
}
