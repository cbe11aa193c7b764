using UnityEngine;
using Xunit;

/// <summary>Impacts, the HUD, scoring, menus and the Kongregate link.</summary>
public class HudTests : SceneTest
{
	/// <summary>
	/// The shooter's explosion is a prefab named Explosion, so every explosion it leaves behind is
	/// an Instantiate clone named Explosion(Clone), which Count can find.
	/// </summary>
	GameObject Shooter(string name, string tag)
	{
		var shooter = Add<ExplodeOnImpact>(name, tag, typeof(Collider));
		shooter.explosion = Prefab("Explosion");
		return shooter.gameObject;
	}

	[Fact]
	public void NapalmOnEnemiesCountsThemDownToMissionComplete()
	{
		// GlobalCount supplies the total in the remaining-enemies label, giving "2 Remaining Of
		// 2".
		MoveAround.GlobalCount = 2;
		Shooter("Engine", "Player");
		GameObject first = Shooter("Bunker", "Enemy"), second = Shooter("Tower", "Enemy");
		GameObject shell = Make("Napalm", "playerProjo");
		Host.Frame();
		Assert.Contains("2 Remaining Of 2", GUI.shown);

		// The bunker is hit twice in one frame, while it still exists, since Destroy only acts at
		// the frame's end. The asserts below expect just one explosion and 100 points from it.
		Hit(first.transform, shell);
		Hit(first.transform, shell);
		// An enemy shot carrying the script is spawned during play; its Start must keep the count.
		Object.Instantiate(Prefab("Shot", "enemyProjo", typeof(ExplodeOnImpact)), Vector3.zero, Quaternion.identity);
		Host.Frame();
		// The destroyed bunker compares equal to null, like a destroyed Unity object.
		Assert.True(first == null);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal((100, 100), (Score.lvlScore, Score.score));
		Assert.Contains("1 Remaining Of 2", GUI.shown);

		Hit(second.transform, shell);
		Host.Frame();
		// Once both enemies are gone, the remaining-count label is no longer drawn; every shown
		// text is the completion message.
		Assert.All(GUI.shown, text => Assert.Equal("Mission complete, find escape portal", text));
		Assert.True(ExplodeOnImpact.IsDone);
	}

	[Theory]
	[InlineData("Player", "enemyProjo", true)]
	[InlineData("Tree", "Untagged", true)]
	[InlineData("enemyProjo", "PlayerLaser", true)]
	[InlineData("Enemy", "enemyProjo", false)]
	[InlineData("Player", "playerProjo", false)]
	public void ImpactsByTagPair(string tag, string otherTag, bool explodes)
	{
		GameObject target = Shooter("Target", tag);
		Host.Frame();
		Hit(target.transform, Make("Other", otherTag));
		Host.Frame();
		Assert.Equal(explodes, target == null);
		Assert.Equal(explodes ? 1 : 0, Count("Explosion(Clone)"));
		bool playerDied = tag == "Player" && explodes;
		Assert.Equal(playerDied, ExplodeOnImpact.dead);
		Assert.Equal(playerDied ? -100 : 0, Score.score);
	}

	EndScene Portal()
	{
		var portal = Add<EndScene>("Portal");
		// A half-second frame wakes and starts the portal before any test touches it.
		Host.Frame(0.5f);
		return portal;
	}

	[Fact]
	public void PortalAfterMissionFinishesTheLevel()
	{
		Application.LoadLevel(1);
		Host.Frame(0.5f);
		GameObject player = Player();
		EndScene portal = Portal();
		// 180 frames of 0.5 s make 90 seconds, shown as 01:30:00.
		Play(90, 0.5f);
		Assert.Contains("Timer   01:30:00", GUI.shown);

		ExplodeOnImpact.IsDone = true;
		Score.score = 700;
		Touch(portal, player);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		// At 90 s the level earns 1300, so the score goes 700 + 1300 = 2000, and the next level
		// starts from 2000 points.
		Assert.Equal((1300, 2000, 2000), (Score.lvlScore, Score.score, Score.lvlStartPoints));
		Assert.Contains("\n\nFinished This Level In:  01:30:00\n\nLevel Score: 1300\nTotal : 2000", GUI.shown);

		Click("Next Level");
		Assert.Equal((0, 2), (Score.lvlScore, Application.loadedLevel));
	}

	[Theory]
	[InlineData(119.5f, 1300)]
	[InlineData(120.5f, 1300)]
	[InlineData(121f, 300)]
	[InlineData(180.5f, 0)]
	[InlineData(181f, -100)]
	[InlineData(240f, -200)]
	public void PortalTimeBands(float seconds, int bonus)
	{
		EndScene portal = Portal();
		Play(seconds, 0.5f);
		ExplodeOnImpact.IsDone = true;
		Touch(portal, Player());
		Assert.Equal((bonus, bonus, bonus), (Score.lvlScore, Score.score, Score.lvlStartPoints));
	}

	[Fact]
	public void PortalBeforeMissionOrQuitAndTank()
	{
		GameObject player = Player(), tank = Make("Hover_Tank", "Tank", typeof(Collider));
		EndScene portal = Portal();
		Touch(portal, player);
		Host.Frame();
		// Before the mission is done, the portal neither pauses the game nor scores.
		Assert.Equal((1f, 0), (Time.timeScale, Score.score));
		Assert.DoesNotContain("Next Level", GUI.shown);

		ExplodeOnImpact.IsDone = true;
		FindClosestEnemy.CanShoot = true;
		Touch(portal, tank);
		Assert.False(FindClosestEnemy.CanShoot);
		// The tank is still there 9.5 s after the touch and gone a second later.
		Play(9.5f, 0.5f);
		Assert.True(tank);
		Play(1, 0.5f);
		Assert.False(tank);

		Score.lvlStartPoints = 400;
		Touch(portal, player);
		Click("Quit");
		// Quit hides the score, drops the start points and loads level 3.
		Assert.Equal((false, 0, 3), (Score.show, Score.lvlStartPoints, Application.loadedLevel));
	}

	[Fact]
	public void ScoreShowsWhileShownAndSurvivesLoads()
	{
		var score = Add<Score>("Score");
		Score.score = 1234;
		Host.Frame();
		Assert.Equal(new[] { "Score : 1234" }, GUI.shown);
		Score.show = false;
		Application.LoadLevel(2);
		Host.Frame();
		Assert.Empty(GUI.shown);
		// The Score object survives the level load, while its GUI stays blank once show is false.
		Assert.True(score);
	}

	[Theory]
	[InlineData(100, 0, 1300)]
	[InlineData(150, 121, 300)]
	[InlineData(150, 0, 0)]
	[InlineData(180, 121, 0)]
	[InlineData(200, 0, -100)]
	[InlineData(250, 241, -200)]
	public void ScoreFinishBands(int bonusTime, float clock, int bonus)
	{
		var score = Add<Score>("Score");
		Play(clock, 0.5f);
		Score.bonusTime = bonusTime;
		// StartCoroutine runs Finish to its first yield at once, so the scores can be checked with
		// no further frame.
		score.StartCoroutine(Score.Finish());
		Assert.Equal((bonus, bonus), (Score.lvlScore, Score.score));
	}

	[Fact]
	public void DeathScreenRestartsOrQuits()
	{
		Application.LoadLevel(2);
		Host.Frame();
		Add<DeadGUI>("Dead");
		Host.Frame();
		// Nothing is drawn until ExplodeOnImpact.dead is set.
		Assert.Empty(GUI.shown);
		ExplodeOnImpact.dead = true;
		Host.Frame();
		Assert.Contains("\n\nThat Wasn't Very Smart. \n\nNow You're Dead.  ", GUI.shown);
		Click("Restart Level");
		Assert.Equal(2, Application.loadedLevel);

		// The restart's load removed the old DeadGUI, so a new one is added.
		Add<DeadGUI>("Dead");
		Host.Frame();
		Click("Quit");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void WebDeathScreenChargesForRestartAndClearsOnQuit()
	{
		Add<DeadGUIWeb>("Dead");
		ExplodeOnImpact.dead = true;
		Score.lvlStartPoints = 1200;
		Score.lvlScore = 300;
		Host.Frame();
		Click("Restart Level");
		// Restarting costs 100: 1200 start points become 1100 for both score and start points, the
		// level score is cleared, and the current level, 0 here, is reloaded.
		Assert.Equal((1100, 1100, 0, 0), (Score.score, Score.lvlStartPoints, Score.lvlScore, Application.loadedLevel));

		Add<DeadGUIWeb>("Dead");
		Host.Frame();
		Click("Quit");
		Assert.Equal((0, false, 3), (Score.lvlStartPoints, Score.show, Application.loadedLevel));
	}

	[Theory]
	[InlineData(typeof(MissionBriefing_1), "blow up the radar tower")]
	[InlineData(typeof(MissionBriefing_2), "blow up the ammo dump")]
	public void BriefingHoldsTheGameUntilOk(System.Type briefing, string mission)
	{
		Make("Briefing", "Untagged", briefing);
		Play(1);
		Assert.Contains(GUI.shown, text => text.Contains(mission));
		// The briefing stops time and movement until Ok, then restores both and draws nothing
		// more.
		Assert.Equal((0f, false), (Time.timeScale, GlobalVar.canMove));
		Click("Ok");
		Play(1);
		Assert.Equal((1f, true), (Time.timeScale, GlobalVar.canMove));
		Assert.Empty(GUI.shown);
	}

	[Fact]
	public void EscapeMenuPausesAndOffersRestartNewGameAndQuit()
	{
		Add<QuitScrpt>("Menu");
		Host.Frame();
		Input.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("\n\nCrazy Train Menu", GUI.shown);
		Input.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(GUI.shown);

		// Each button leaves time scale at 1, which the open menu had set to 0. Restart Level
		// reloads level 1, New Game loads 0 and Quit loads 3.
		foreach ((string button, int level, float scale) in new[] { ("Restart Level", 1, 1f), ("New Game", 0, 1f), ("Quit", 3, 1f) })
		{
			Time.timeScale = 1;
			Application.LoadLevel(1);
			Host.Frame();
			Add<QuitScrpt>("Menu");
			Host.Frame();
			Input.Press(KeyCode.Escape);
			Host.Frame();
			Click(button);
			Assert.Equal((level, scale), (Application.loadedLevel, Time.timeScale));
		}
	}

	[Fact]
	public void CreditsShowTheScoreAndPlayAgain()
	{
		KongregateAPI.username = "Guest";
		Score.score = -50;
		Score.lvlScore = 20;
		Add<CreditsGUI>("Credits");
		Host.Frame();
		// The total, -50 + 20 here, is negative and shown as 0.
		Assert.Contains("Guest's Score :  0", GUI.shown);
		Assert.False(Score.show);
		Click("Play Again");
		Assert.Equal((0, 0, 1, true), (Score.score, Score.lvlScore, Application.loadedLevel, Score.show));
	}

	[Fact]
	public void CreditsVisitUsOpensTheStudioPage()
	{
		Score.score = 900;
		Add<CreditsGUI>("Credits");
		Host.Frame();
		Assert.Contains("Guest's Score :  900", GUI.shown);
		Click("Visit Us");
		Host.Frame();
		Assert.Equal(new[] { "OpenURL http://www.studio.example/Hover_Train" }, Application.calls);
		Assert.DoesNotContain("Guest's Score :  900", GUI.shown);
	}

	[Fact]
	public void KongregateConnectsAndSubmitsTheStat()
	{
		var api = Add<KongregateAPI>("KongregateAPI");
		Host.Frame();
		Assert.StartsWith("ExternalEval if(typeof(kongregateUnitySupport)", Application.calls[0]);
		Assert.Contains("Not Connected", GUI.shown);

		// The message carries the user id, name and token, separated by bars, which the labels
		// below show in that order.
		api.gameObject.SendMessage("OnKongregateAPILoaded", "42|Ada|tok");
		Click("-");
		Click("+");
		Click("+");
		Click("-");
		Click("sumbit stat!");
		Assert.Equal(new[] { "Connected!", "UserID: 42", "UserName: Ada", "gameAuthToken: tok", "stat", "-", "1", "+", "sumbit stat!" }, GUI.shown);
		// The stat value left after the four clicks, 1, is what gets submitted.
		Assert.Equal("kongregate.stats.submit(stat, 1)", Application.calls[1]);
		Assert.Equal("Ada", KongregateAPI.username);
	}

	[Fact]
	public void KongregateKeepsOneInstanceAcrossLoads()
	{
		GameObject older = Make("Holder", "Untagged");
		var first = Add<KongregateAPI>("KongregateAPI");
		var second = Add<KongregateAPI>("KongregateAPI");
		Host.Frame();
		// Only one KongregateAPI is kept; a second one is destroyed.
		Assert.False(second);
		// A later instance on an older object finds the primary last in the list.
		var late = (KongregateAPI)older.AddComponent(typeof(KongregateAPI));
		Host.Frame();
		Assert.False(late);
		Application.LoadLevel(2);
		Host.Frame();
		Assert.True(first);
		// The first instance survives the load and stays the primary one.
		Assert.True(first.primaryScript);
	}
}
