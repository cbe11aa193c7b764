/*
 * Times the level from Awake and publishes the clock as the static Timer string each frame. When
 * the player reaches this trigger after ExplodeOnImpact.IsDone is set, it freezes time, adjusts
 * Score by the finishing time and sets display. Once display is set, OnGUI swaps the running timer
 * box for a results panel with Next Level and Quit buttons. A Tank entering the trigger instead
 * stops FindClosestEnemy from shooting and is destroyed after 10 s.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable()]
public class EndScene : MonoBehaviour
{
	private bool display = false;

	private object startTime;
	private string EndTime;

	public static string Timer;

	private int ThisLevel;
	private int NextLevel;

	private GameObject tank;
	private GameObject scoreCube;

	private int minutes;
	private int seconds;
	private int fraction;

	public EndScene()
	{
		ThisLevel = Application.loadedLevel;
		NextLevel = ThisLevel + 1;
	}

	public void Awake()
	{
		startTime = Time.time;

		ThisLevel = Application.loadedLevel;
		NextLevel = ThisLevel + 1;

		tank = GameObject.Find("Hover_Tank");

		scoreCube = GameObject.Find("Score");
	}

	public void Update()
	{
		// For example, 125.5 s elapsed gives minutes 2, seconds 5 and fraction 50, so Timer reads
		// 02:05:50.
		float elapsedTime 	= Time.time - (float)startTime;
		minutes 			= (int)Mathf.Floor(elapsedTime / 60);
		seconds 			= (int)( elapsedTime % 60 );

		if (seconds == 60)
		{
			seconds 		= 0;
			minutes			= minutes + 1;
		}

		fraction 			= (int)( (elapsedTime * 100) % 100 );

		if (fraction == 100)
		{
			fraction		= 0;
			seconds			= seconds + 1;
		}

		Timer				= String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
	}

	public IEnumerator OnTriggerEnter( Collider other )
	{
		if (ExplodeOnImpact.IsDone == true)
		{
			if (other.gameObject.tag == "Player")
			{
				Time.timeScale = 0;

				// Bonus brackets: under 2 min, or exactly 2:00 plus hundredths, earns 1300; 2:01
				// to 2:59 earns 300; 3:01 to 3:59 loses 100; 4 min or more loses 200. A time of
				// 3:00 plus hundredths reaches the else branch with no change. Every branch
				// records the new total as lvlStartPoints.
				if (minutes < 2)
				{
					Score.lvlScore 		= Score.lvlScore + 1300;
					Score.score			= Score.score + 1300;
					display              = true;
					Score.lvlStartPoints = Score.score;
					print("+2 min 1 "+ minutes + ":" + seconds + ":" + fraction);
				}
				else if (minutes == 2 && seconds == 0)
				{
					Score.lvlScore 		= Score.lvlScore + 1300;
					Score.score			= Score.score + 1300;
					display              = true;
					Score.lvlStartPoints = Score.score;
					print("+2 min 2 "+ minutes + ":" + seconds + ":" + fraction);
				}
				else if (minutes == 2 && seconds > 0)
				{
					Score.lvlScore 		= Score.lvlScore + 300;
					Score.score			= Score.score + 300;
					display              = true;
					Score.lvlStartPoints = Score.score;
					print("+3 min "+ minutes + ":" + seconds + ":" + fraction);
				}
				else if (minutes == 3 && seconds > 0)
				{
					Score.lvlScore 		= Score.lvlScore - 100;
					Score.score			= Score.score - 100;
					display              = true;
					Score.lvlStartPoints = Score.score;
					print("-3 min "+ minutes + ":" + seconds + ":" + fraction);
				}
				else if (minutes >= 4)
				{
					Score.lvlScore 		= Score.lvlScore - 200;
					Score.score			= Score.score - 200;
					display              = true;
					Score.lvlStartPoints = Score.score;
					print("-4 min "+ minutes + ":" + seconds + ":" + fraction);
				}
				else
				{
					display               = true;
					Score.lvlStartPoints = Score.score;
					print("ELSE "+ minutes + ":" + seconds + ":" + fraction);
				}
			}
		}

		if (ExplodeOnImpact.IsDone == true)
		{
			if (other.gameObject.tag == "Tank")
			{
				FindClosestEnemy.CanShoot = false;
				yield return null;
				yield return new WaitForSeconds(10);
				Destroy(tank);
			}
		}
	}

	public void OnGUI()
	{
		if (display == false)
			GUI.Box(new Rect(0, 23, 150, 25), "Timer   " + Timer);

		if (display == true)
		{
			// Time.time stops advancing while timeScale is 0, so Timer, and EndTime copied from
			// it, hold the finishing time.
			Time.timeScale 		= 0;
			EndTime 			= Timer;
			StartCoroutine(Wait());
			GUI.Box(new Rect(Screen.width/2-200,Screen.height/2-200,400,400),"\n\nFinished This Level In:  " + EndTime + "\n\nLevel Score: " + Score.lvlScore +
				"\nTotal : " + Score.score);
			if (GUI.Button(new Rect(Screen.width/2-75,Screen.height/2-100, 170, 25), "Next Level"))
			{
				// Clears only the level score; the total carries into the next build index.
				Score.lvlScore = 0;
				Application.LoadLevel(NextLevel);
			}
			if (GUI.Button(new Rect(Screen.width/2-75,Screen.height/2-75, 170, 25), "Quit"))
			{
				// Quitting resets show and the level start points before loading scene index 3.
				Score.show = false;
				Score.lvlStartPoints = 0;
				Application.LoadLevel(3);
			}
		}
	}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
	}
}
