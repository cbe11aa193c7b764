using UnityEngine;
using System.Collections;

public class LaserCanonScript : MonoBehaviour {
public bool isShowingLaser = false;
public static bool laserSound = false;
	GameObject collide;
	public void Start () {
		
	laserSound = false;
	renderer.enabled = false;
	collide = GameObject.Find("LaserBeamCollider");
	

	collide.collider.isTrigger = true;

	}
	
	public IEnumerator LaserFire() {
		
		// GetKeyDown is true only on the press frame; isShowingLaser keeps the next frames'
		// coroutines from hiding the beam until its 0.3 seconds are up.
		if (Input.GetKeyDown(KeyCode.Space) && LaserPickup.gotLaser) {
			
		renderer.enabled = true;
		// The collider stops being a trigger only while firing, so it takes part in collisions
		// just then.
		collide.collider.isTrigger = false;
		audio.Play();
		isShowingLaser = true;
		yield return new WaitForSeconds(0.3f);
		isShowingLaser = false;
		} else if (!isShowingLaser) {
		renderer.enabled = false;
		collide.collider.isTrigger = true;
		}
		
			
	}

	public void Update() {
		StartCoroutine(LaserFire());
	}
	 
	public void OnCollisionEnter(Collision other )
	{
		print(other.gameObject.tag + " " + gameObject.tag);
	}
	
	
	public void Main()
	{
		
	}
}
