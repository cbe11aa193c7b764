using System;
using UnityEngine;

/// <summary>
/// Death screen, shown while ExplodeOnImpact.dead is set; it offers a restart of the current level
/// or quits to level 3.
/// </summary>
[Serializable]
public class DeadGUI : MonoBehaviour
{
	private int ThisLevel;

	private int NextLevel;

	public DeadGUI()
	{
		// Read again in Awake, where the loaded level index is current.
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
				// Reloads the same level without touching the score.
				UnityEngine.Application.LoadLevel(this.ThisLevel);
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2 - 75), (float)(UnityEngine.Screen.height / 2 - 75), (float)170, (float)25), "Quit"))
			{
				UnityEngine.Application.LoadLevel(3);
			}
		}
	}

	public virtual void Main()
	{
	}
}
