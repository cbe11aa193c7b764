/*
 * Shows a modal briefing box as the level loads and freezes the game until Ok is pressed.
 */
using UnityEngine;

public class MissionBriefing_1 : MonoBehaviour {
private bool display = true;
private int FrameRate = 50;
	


	// Use this for initialization
	public void Awake () {
		Application.targetFrameRate = FrameRate;
	}
	
	// Update is called once per frame
	public void Update () {
	}

	public void OnGUI() {
		if(display){
			// timeScale 0 stops time-scaled motion; it and canMove are forced again on every GUI
			// pass while display stays true.
			Time.timeScale = 0;
			GlobalVar.canMove = false;
			GUI.Box(new Rect(Screen.width/2-200, Screen.height/2-200, 400, 400), "\n\nMission Briefing: \n\n\n Find a way to blow up the radar tower." +
			"\n While you're there, destroy all enemy positions," +
			"\n then find the escape protal." +
			"\n\n We know you can do it." +
			"");
            // Clicking Ok hides the box for good, because display is never set back to true.
            if (GUI.Button(new Rect(Screen.width/2-75, Screen.height/2 - 25, 170, 25), "Ok")) {
				display = false;
				Time.timeScale = 1;
				GlobalVar.canMove= true;
			}
		}
	}
	public void Main()
	{
		
	}
}
