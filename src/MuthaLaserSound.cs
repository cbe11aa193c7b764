/*
 * Plays its audio on every frame that LaserShow.muthaSound is true.
 */
using UnityEngine;

public class MuthaLaserSound : MonoBehaviour {

	public void Update() {
    		play();
	}
	
	public void play () {
		if(LaserShow.muthaSound)	audio.Play();
	}
	
	
	public void Main()
	{
		
	}
}
