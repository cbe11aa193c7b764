/*
 * Shows the same kind of modal briefing as MissionBriefing_1 with different text, pausing time and
 * movement until Ok is pressed.
 */
using UnityEngine;

public class MissionBriefing_2 : MonoBehaviour {
	private bool display = true;
	private int FrameRate = 50;
	
	// Use this for initialization
	public void Awake () {
		Application.targetFrameRate = FrameRate;
	}
	

	public void OnGUI() {
		if(display){
			// OnGUI still runs while timeScale is 0, so the Ok button can still be clicked.
			Time.timeScale = 0;
			GlobalVar.canMove = false;
			GUI.Box(new Rect(Screen.width/2-200, Screen.height/2-200, 400, 400), "\n\nMission Briefing: \n\n\n Find a way to blow up the ammo dump." +
			"\n While you're there, destroy all enemy positions," +
			"\n then find the escape protal." +
			"\n\n It shouldn't be any problem for you" +
			"");
            if (GUI.Button(new Rect(Screen.width/2-75, Screen.height/2 - 25, 170, 25), "Ok")) {
				// Once display is false, timeScale and canMove are no longer forced each GUI pass.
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
