/*
 * While ExplodeOnImpact.dead is set, draws a death panel whose buttons reload the current scene or
 * load scene 3.
 */
using System;
using UnityEngine;

[Serializable]
public class DeadGUI : MonoBehaviour
{
	private int ThisLevel;

	private int NextLevel;

	public DeadGUI()
	{
		this.ThisLevel = Application.loadedLevel;
		this.NextLevel = this.ThisLevel + 1;
	}

	public virtual void Awake()
	{
		// Read again here, after the scene has loaded, which overwrites the constructor's value;
		// Restart Level reloads this index.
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
				Application.LoadLevel(this.ThisLevel);
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 75, 170, 25), "Quit"))
			{
				Application.LoadLevel(3);
			}
		}
	}

	public virtual void Main()
	{
	}
}
