using UnityEngine;
using System.Collections;

public class MUTHA_AI : MonoBehaviour {
public static bool dead = false;
public Transform wayPoint;
public Transform baby;
public float speed = 20;
public float StopDist = 80;
public Transform explosion;
private Transform theClonedExplosion;

private Vector3 pos_L;
private Vector3 pos_R;
private Quaternion rot_L;
private Quaternion rot_R;
public void Awake () {
        if (wayPoint == null && GameObject.FindWithTag("Player"))
          wayPoint = GameObject.FindWithTag("Player").transform; 
	  dead = false;
	
}
	
	// Update is called once per frame
	public void Update () {
		Vector3 targetPos;
		Vector3 distVector = Vector3.zero;

		// When following is disabled distVector stays zero, which is under StopDist, so the body
		// halts.
		if (SmoothMUTHAFollow.CanShoot == true) {
		targetPos =  wayPoint.position;
		distVector = targetPos  - transform.position;
      	} 
		Vector3 rigidVelocity = rigidbody.velocity;
		if (distVector.magnitude < StopDist)
			rigidVelocity = Vector3.zero;
		else 
			 rigidVelocity = distVector.normalized * speed;
	

       		 rigidbody.velocity = rigidVelocity;

	
	}
	
	
	public IEnumerator OnCollisionEnter(Collision hit) {
		if(hit.gameObject.tag == "PlayerLaser"){
			// Both children spawn at the same spot and rotation; the side position and rotation
			// fields are never used.
			Instantiate( baby, transform.position, transform.rotation);
			Instantiate( baby, transform.position, transform.rotation);
			// Killing the boss takes the laser away from the player.
			LaserPickup.gotLaser = false;
			// Destroy waits until the end of the frame, so the coroutine keeps running for now; a
			// destroyed object's coroutines stop, though, so dead is set before the wait.
			Destroy(gameObject);
			theClonedExplosion = (Transform)Instantiate(explosion, transform.position, transform.rotation);
			ExplodeOnImpact.EnemiesRemaining -= 1;
			MUTHA_AI.dead = true;
			yield return new WaitForSeconds(1);
		}
	}
	public void Main()
	{
		
	}
}
