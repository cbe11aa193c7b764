using UnityEngine;

public class MusicPause : MonoBehaviour {

	// Use this for initialization
	
public void Awake () {
        // Play then Pause leaves the clip cued at its start without sounding.
        audio.Play();
	audio.Pause();
	}
	public void Main()
	{
		
	}
}
