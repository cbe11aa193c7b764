/*
 * Draws the same death panel as DeadGUI but also adjusts the score. Restarting costs 100 points
 * off the total held at level start, and quitting clears that total and hides the score display.
 */
using System;
using UnityEngine;

[Serializable]
public class DeadGUIWeb : MonoBehaviour
{
	private int ThisLevel;

	private int NextLevel;

	public DeadGUIWeb()
	{
		this.ThisLevel = Application.loadedLevel;
		this.NextLevel = this.ThisLevel + 1;
	}

	public virtual void Awake()
	{
		this.ThisLevel = Application.loadedLevel;
		this.NextLevel = this.ThisLevel + 1;
	}

	public virtual void OnGUI()
	{
		if (ExplodeOnImpact.dead)
		{
			GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400), "\n\nThat Wasn\'t Very Smart. \n\nNow You\'re Dead.  ");
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 100, 170, 25), "Restart Level"))
			{
				// For example, a level started at 1200 sets the score to 1100, and a further
				// restart starts from 1100 and drops to 1000.
				Score.score = Score.lvlStartPoints - 100;
				Score.lvlStartPoints = Score.score;
				Application.LoadLevel(this.ThisLevel);
				Score.lvlScore = 0;
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 75, 170, 25), "Quit"))
			{
				Score.lvlStartPoints = 0;
				Score.show = false;
				Application.LoadLevel(3);
			}
		}
	}

	public virtual void Main()
	{
	}
}
