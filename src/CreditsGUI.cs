/*
 * Shows the end screen: a texture panel, the player's username and final score, and buttons to
 * play again or to open a web page.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CreditsGUI : MonoBehaviour
{
	public Texture2D controlTexture;

	private bool display;

	public CreditsGUI()
	{
		this.display = true;
	}

	public virtual void Awake()
	{
		Score.show = false;
		this.display = true;
		// Negative scores display as 0; for example, -100 becomes 0.
		if (Score.score < 1)
		{
			Score.score = 0;
		}
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 300, 800, 400), controlTexture);
		if (this.display)
		{
			GUI.Box(new Rect(0, 90, 330, 25), KongregateAPI.username + "'s Score :  " + Score.score);
		}
		// Play Again clears both scores, hides the score line and loads scene 1, with Score.show
		// turned back on for the HUD there.
		if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 25, 170, 25), "Play Again"))
		{
			Score.score = 0;
			Score.lvlScore = 0;
			this.display = false;
			this.StartCoroutine(this.Wait());
			Application.LoadLevel(1);
			Score.show = true;
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 1, 170, 25), "Visit Us"))
		{
			this.display = false;
			Application.OpenURL("http://www.studio.example/Hover_Train");
		}
	}

	public virtual IEnumerator Wait()
	{
		yield return new WaitForSeconds(20);
	}

	public virtual void Main()
	{
	}
}
