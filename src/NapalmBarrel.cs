/*
 * Gives 100 napalm for 25 score when the player touches it below full ammo.
 */
using UnityEngine;

public class NapalmBarrel : MonoBehaviour {

	public void OnTriggerEnter(Collider other){
		if(MoveAround.AmmoCount < 250 && other.collider.tag == "Player"){
			Score.lvlScore -= 25;
			Score.score -= 25;
			Destroy(gameObject);
			// Totals above 250 are cut back by MoveAround's Update.
			MoveAround.AmmoCount += 100;
		}
	}
	public void Main()
	{
		
	}
}
