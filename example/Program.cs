// Example host: plays level 1 on the engine stand-in, doing the host's part (the level's objects,
// input, contacts and button clicks), and prints what the game's GUI shows at each step.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The tag is set after the constructor has attached the components. That is early enough,
	/// because scripts are only woken, and so first see the tag, at the next Host.Frame.
	/// </summary>
	static GameObject Make(string name, string tag, params Type[] components) => new GameObject(name, components) { tag = tag };

	static void Show(string step)
	{
		Console.WriteLine("== " + step);
		// GUI.shown is cleared before each frame's OnGUI, so this prints only what the latest
		// frame drew.
		foreach (string text in GUI.shown)
			Console.WriteLine("   " + text.Trim().Replace("\n", "\n   "));
	}

	static void Main()
	{
		// The load takes effect at the end of the next frame, so that frame is run first; objects
		// made after it stay in level 1.
		Application.LoadLevel(1);
		Host.Frame();
		// Prefabs stay out of the scene, so nothing finds or runs them. Only their Instantiate
		// clones do, and a clone copies the prefab's tag.
		Transform explosion = Host.Prefab("Explosion", typeof(KillMeOverTime)).transform;
		GameObject shell = Host.Prefab("Napalm", typeof(Rigidbody), typeof(Collider));
		shell.tag = "playerProjo";

		GameObject train = Make("Engine", "Player", typeof(MoveAround), typeof(ExplodeOnImpact));
		var drive = train.GetComponent<MoveAround>();
		drive.bullitPrefab = shell.transform;
		drive.EnemyCount = 2;
		train.GetComponent<ExplodeOnImpact>().explosion = explosion;
		Make("SpawnPoint", "Untagged").transform.parent = train.transform;
		Make("SpawnPoint2", "Untagged").transform.parent = train.transform;
		GameObject[] enemies = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			enemies[i] = Make("Bunker " + (i + 1), "Enemy", typeof(ExplodeOnImpact), typeof(Collider));
			enemies[i].GetComponent<ExplodeOnImpact>().explosion = explosion;
			// i = 0 places the bunker at (-10, 0, 120) and i = 1 at (10, 0, 120).
			enemies[i].transform.position = new Vector3(i * 20 - 10, 0, 120);
		}
		Make("Score", "Untagged", typeof(Score));
		Make("Briefing", "Untagged", typeof(MissionBriefing_1));
		GameObject portal = Make("Escape Portal", "Untagged", typeof(EndScene), typeof(Collider));
		Make("Dead GUI", "Untagged", typeof(DeadGUI));
		Make("Menu", "Untagged", typeof(QuitScrpt));

		Host.Frame();
		Show("Level 1 starts (time scale " + Time.timeScale + ")");

		GUI.Click("Ok");
		Host.Frame();
		Input.SetAxis("Vertical", 1);
		Input.Hold(KeyCode.Space);
		// 50 frames of 0.02 s make one second of game time at time scale 1.
		for (int i = 0; i < 50; i++)
			Host.Frame();
		Input.Hold(KeyCode.Space, false);
		Input.SetAxis("Vertical", 0);
		Host.Frame();
		Show("Ok clicked; drove to " + train.transform.position + " firing napalm for a second");

		for (int i = 0; i < 2; i++)
		{
			// There is no physics, so the contact is sent by hand, carrying the first object in
			// the scene tagged playerProjo.
			enemies[i].SendMessage("OnCollisionEnter", new Collision(GameObject.FindWithTag("playerProjo")));
			Host.Frame();
			Show("Napalm hit " + enemies[i].name);
		}

		// 2500 frames of 0.02 s add 50 seconds of game time at time scale 1.
		for (int i = 0; i < 2500; i++)
			Host.Frame();
		portal.SendMessage("OnTriggerEnter", train.collider);
		Host.Frame();
		Show("Entered the escape portal after " + EndScene.Timer);

		GUI.Click("Next Level");
		Host.Frame();
		Console.WriteLine("== Next Level clicked: loaded level " + Application.loadedLevel);
	}
}
