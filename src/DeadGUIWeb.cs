using System;
using UnityEngine;

/// <summary>
/// Web variant of the death screen that also charges for a restart and clears the score state on
/// quit.
/// </summary>
[Serializable]
public class DeadGUIWeb : MonoBehaviour
{
	private int ThisLevel;

	private int NextLevel;

	public DeadGUIWeb()
	{
		this.ThisLevel = UnityEngine.Application.loadedLevel;
		this.NextLevel = checked(1 + this.ThisLevel);
	}

	public virtual void Awake()
	{
		this.ThisLevel = UnityEngine.Application.loadedLevel;
		this.NextLevel = checked(1 + this.ThisLevel);
	}

	public virtual void OnGUI()
	{
		if (ExplodeOnImpact.dead)
		{
			UnityEngine.GUI.Box(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2 - 200), (float)(UnityEngine.Screen.height / 2 - 200), (float)400, (float)400), "\n\nThat Wasn\'t Very Smart. \n\nNow You\'re Dead.  ");
			if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2 - 75), (float)(UnityEngine.Screen.height / 2 - 100), (float)170, (float)25), "Restart Level"))
			{
				// Restarting costs 100 points from the level's starting score; for example, 1200
				// becomes 1100, which is also the new starting value.
				Score.score = checked(Score.lvlStartPoints - 100);
				Score.lvlStartPoints = Score.score;
				UnityEngine.Application.LoadLevel(this.ThisLevel);
				// The level score is cleared after LoadLevel is requested; the new scene does not
				// load before the next frame.
				Score.lvlScore = 0;
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2 - 75), (float)(UnityEngine.Screen.height / 2 - 75), (float)170, (float)25), "Quit"))
			{
				Score.lvlStartPoints = 0;
				Score.show = false;
				UnityEngine.Application.LoadLevel(3);
			}
		}
	}

	public virtual void Main()
	{
	}
}
