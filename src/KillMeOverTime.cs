/*
 * Destroys its own GameObject LifeTime seconds after it wakes.
 */
using UnityEngine;

public class KillMeOverTime : MonoBehaviour {
public float LifeTime = 1.0f;
public void Awake()
{
	Destroy(gameObject, LifeTime);
}

public void Main()
{
	
}
}
