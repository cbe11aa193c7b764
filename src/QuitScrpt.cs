/*
 * Escape toggles a pause. Update flips the escape flag and sets Time.timeScale to 0 or back to 1.
 * OnGUI draws a centred menu only while the flag is set. Each menu button resets the time scale
 * and then loads a scene by build index: the current one, index 0 or index 3.
 */
using UnityEngine;

public class QuitScrpt : MonoBehaviour
{
	private int ThisLevel;
	private int NextLevel;
	private bool escape = false;

	public QuitScrpt()
	{
		
		ThisLevel = Application.loadedLevel;
		NextLevel = ThisLevel + 1;
		
	}

	public void Awake()
	{
		ThisLevel = Application.loadedLevel;
		
		NextLevel = ThisLevel + 1;
		
		
	}

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))	
		{		
			if (!escape)        
			{            
				Time.timeScale = 0;            
				escape = true;        
			}        
			else        
			{            
				Time.timeScale = 1;            
				escape= false;        
			}		
		}		
	}

	public void OnGUI()
	{
		if (escape == true) 
		{			
			GUI.Box (new Rect (Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400), 
			         "\n\nCrazy Train Menu");			
			if (GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 - 100, 170, 25), 
			                "Restart Level")) {				
				// Time.timeScale carries over into the next scene, so each button sets it back to
				// 1 before loading; otherwise the loaded scene would stay frozen.
				Time.timeScale = 1;				
				Application.LoadLevel (ThisLevel);			
			}			
			if (GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 - 75, 170, 25), 
			                "New Game")) {				
				Time.timeScale = 1;				
				Application.LoadLevel (0);			
			}			
			if (GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 - 50, 
			                          170, 25), "Quit")) {				
				Time.timeScale = 1;
				Application.LoadLevel (3);			
			}		
		}	
	}
	public void Main()
	{
	}
}
