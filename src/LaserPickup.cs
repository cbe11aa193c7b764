using UnityEngine;

public class LaserPickup : MonoBehaviour {
public static bool gotLaser = false;
	// Use this for initialization
	public void Start () {
	gotLaser = false;
	}
	
	// Update is called once per frame
	public void Update () {
	// Spins one degree per frame, so turn speed follows the frame rate.
	transform.Rotate(0, 1, 0);
	}
	public void OnTriggerEnter(Collider other){
		if(other.collider.tag == "Player"){
			// The flag is static and shared, and it is reset when any LaserPickup starts.
			LaserPickup.gotLaser = true;
			Destroy(gameObject);
		}
	}
	public void Main()
	{
		
	}
}
