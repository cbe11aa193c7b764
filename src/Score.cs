/*
 * Score totals live in static fields, so they outlast scene changes. Awake keeps this object alive
 * across loads, so OnGUI keeps drawing the total while show is true.
 */
using System;
using UnityEngine;
using System.Collections;

public class Score : MonoBehaviour
{
	public Score()
	{
	}

	public static int score = 0;
	public static int lvlScore = 0;
	public static bool show = true;
	public static int bonusTime = 0;
	public static int lvlStartPoints = 0;

	public void Awake()
	{
		DontDestroyOnLoad(this.transform.gameObject);
	}

	public void OnGUI()
	{
		if (Score.show)
			GUI.Box(new Rect(0, 73, 150, 25), "Score : " + Score.score);
	}

	public static IEnumerator Finish()
	{
		// The bonus depends on bonusTime: 90 gives +1300, 150 gives +300 only once Time.time
		// exceeds 120, and exactly 180 matches no branch. Each change waits one second before
		// logging.
		if (Score.bonusTime < 120)
		{
			Score.lvlScore += 1300;
			Score.score += 1300;
			yield return new WaitForSeconds(1f);
			print("+2 min");
		}
		else if ((Score.bonusTime < 180) && (Time.time > 120f))
		{
			Score.lvlScore += 300;
			Score.score += 300;
			yield return new WaitForSeconds(1f);
			print("+3 min");
		}
		else if ((Score.bonusTime > 180) && (Time.time < 240f))
		{
			Score.lvlScore -= 100;
			Score.score -= 100;
			yield return new WaitForSeconds(1f);
			print("-3 min");
		}
		else if (Score.bonusTime > 240)
		{
			Score.lvlScore -= 200;
			Score.score -= 200;
			yield return new WaitForSeconds(1f);
			print("-4 min");
		}
		yield return new WaitForSeconds(2f);
	}

	public void Main()
	{
	}
}
