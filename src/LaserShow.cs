/*
 * Shows this renderer and raises the static muthaSound flag while target is within InRange of this
 * object, and hides it otherwise.
 */
using UnityEngine;
using System.Collections;

public class LaserShow : MonoBehaviour {
public bool isShowingLaser = false;
public Transform target;
public static bool muthaSound = false;
public float InRange = 100;
	public void Start () {
	
	muthaSound = false;
	renderer.enabled = false;
	
	
	}
	
	public IEnumerator LaserFire() {
		float dist = (target.position - transform.position).sqrMagnitude;

		// Both sides are squared, so InRange 100 means a distance under 100 units, which is a
		// squared distance under 10000.
		if (dist < InRange * InRange) {
		renderer.enabled = true;
		LaserShow.muthaSound = true;
		yield return new WaitForSeconds(0.5f);
		} else {
		renderer.enabled = false;
		LaserShow.muthaSound = false;
		yield return new WaitForSeconds(0.5f);
		}
			
	}

	public void Update() {
		StartCoroutine(LaserFire());
	}
	 
	
	
	public void Main()
	{
		
	}
}
