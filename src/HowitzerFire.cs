/*
 * Drops an explosion prefab beside the object named Engine after a player touches this trigger,
 * and times each shot with coroutines. Shots depend on the shared CanShoot flag and on
 * GlobalVar.howitzerCount being above zero. Shoot clears CanShoot on each shot, and the 30-second
 * coroutines started from LateUpdate set it back to true.
 */
using UnityEngine;
using System.Collections;

public class HowitzerFire : MonoBehaviour {
	
public Transform explosion;
public float zOffset= 8;
public float xOffset = 8;
private Transform theClonedExplosion;
private Vector3 lastKnownPosition;
Vector3 target;
Transform train;
Transform gun;
public float delay = 1;
bool CanShoot = true;
bool entered = false;
bool exited = false;

public void Awake () {
	train = GameObject.Find("Engine").transform;
	gun = GameObject.Find ("Howitzer1").transform;
	CanShoot = true;
	entered =false;
	exited = false;
}

public void LateUpdate() {
	// A new 30-second coroutine starts every frame, so after the first 30 seconds CanShoot is set
	// back to true about once per frame.
	StartCoroutine(this.SetCanShoot());
}

public IEnumerator SetCanShoot() {
	yield return new WaitForSeconds(30);
	this.CanShoot = true;
	
}

public void Update () {
}

/// <summary>
/// The entered flag blocks trigger entries for 10 seconds; each player entry after that starts
/// another Shoot loop.
/// </summary>
public IEnumerator OnTriggerEnter(Collider other){
	if(!entered){
		if (other.gameObject.tag == "Player"){
			CanShoot=true;
			entered=true;
			StartCoroutine(Shoot());
       		yield return new WaitForSeconds(10);
       		entered=false;
		}
	}
}

public IEnumerator Shoot(){
	while(true){
		yield return new WaitForSeconds(1);
		if(CanShoot && GlobalVar.howitzerCount  >0 ){
		CanShoot=false;
		yield return new WaitForSeconds(delay);

		// play sounds
		gun.audio.Play();
		yield return new WaitForSeconds(3);
		// The aim point is where Engine is at this moment: Engine at (10,0,20) with both offsets
		// at 8 gives (18,0,28).
		lastKnownPosition = new Vector3(train.position.x+xOffset, train.position.y, train.position.z+zOffset);
		theClonedExplosion = (Transform)Instantiate(explosion, lastKnownPosition, train.rotation);
        CanShoot=false;
		yield return new WaitForSeconds(1);
        CanShoot=false;
		}
	}
}

public IEnumerator Wait(){
	while (true){
		yield return new WaitForSeconds(4);
	}
}

public void Main()
{
	
}
}
