/*
 * Runs each level script in a fresh scene from SceneTest. Each test builds named objects and
 * prefabs and usually plays one first frame before sending any trigger or collision message, then
 * advances time with Play. Results are checked by counting objects by name, or by reading static
 * flags that several scripts share, such as GlobalVar.cavernButtonCount, EarthQuake.quake or
 * ExplodeOnImpact.EnemiesRemaining. A test sets any of these it depends on before its first frame.
 * Clones of a prefab are counted under the prefab's name with "(Clone)" appended.
 */
using UnityEngine;
using Xunit;

/// <summary>The levels' set pieces and props.</summary>
public class LevelTests : SceneTest
{
	/// <summary>
	/// An object counts as solid when its collider is not a trigger, so a restored blocker reads as
	/// both shown and solid.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name).renderer.enabled;
	static bool Solid(string name) => !GameObject.Find(name).collider.isTrigger;

	[Fact]
	public void ThreeYellowButtonsRaiseTheRedButton()
	{
		GameObject player = Player();
		// The resting red button must exist so the test can check that the third press removes it.
		Make("RedButtonDown", "Untagged");
		var buttons = new CavernButtons[3];
		for (int i = 0; i < 3; i++)
		{
			buttons[i] = Add<CavernButtons>("YellowButton", "Untagged", typeof(AudioSource));
			buttons[i].YellowButtonDown = Prefab("YellowDown");
			buttons[i].RedButtonUp = Prefab("RedUp");
		}
		Host.Frame();
		// A second touch by the player on the same button adds nothing, and a rock that is not the
		// player adds nothing either, so the shared count is 1 after these three touches.
		Touch(buttons[0], player);
		Touch(buttons[0], player);
		Touch(buttons[1], Make("Rock", "Untagged", typeof(Collider)));
		Assert.Equal(1, GlobalVar.cavernButtonCount);
		Touch(buttons[1], player);
		// Play(0.2f) runs ten 0.02 s frames. By then both pressed buttons have been swapped for
		// down prefabs and the red button is still not raised.
		Play(0.2f);
		Assert.Equal((1, 2, 0), (Count("YellowButton"), Count("YellowDown(Clone)"), Count("RedUp(Clone)")));

		// The third press raises the red button at a fixed spot and removes the resting one.
		Touch(buttons[2], player);
		Play(0.2f);
		Assert.Equal((0, 3, 0), (Count("YellowButton"), Count("YellowDown(Clone)"), Count("RedButtonDown")));
		Near(new Vector3(-252.1154f, -92.43398f, -394.8531f), GameObject.Find("RedUp(Clone)").transform.position);
	}

	[Fact]
	public void RedButtonDropsTheGoldenFences()
	{
		GameObject player = Player();
		foreach (string fence in new[] { "Fence_Golden1", "Fence_Golden2", "Fence_Golden_Shield" })
			Make(fence, "Untagged");
		// A down prefab has to be set, because pressing the button leaves one clone of it.
		var button = Add<CavernRedButton>("RedUp", "Untagged", typeof(AudioSource));
		button.RedButtonDown = Prefab("RedDown");
		Host.Frame();
		Touch(button, player);
		// The sound starts at once, but the button is still present at 0.4 s. By 0.6 s the button
		// and all three golden fences are gone, and one down prefab remains.
		Assert.True(button.audio.isPlaying);
		Play(0.4f);
		Assert.True(button);
		Play(0.2f);
		Assert.Equal((0, 1, 0, 0, 0), (Count("RedUp"), Count("RedDown(Clone)"), Count("Fence_Golden1"), Count("Fence_Golden2"), Count("Fence_Golden_Shield")));
	}

	[Fact]
	public void CavernDoorTogglesFogAndClosesBehind()
	{
		GameObject player = Player();
		// The block starts hidden and passable, so the exit check shows that leaving the door
		// turned it back on.
		GameObject block = Make("Cavern Door_Block", "Untagged", typeof(Renderer), typeof(Collider));
		block.renderer.enabled = false;
		block.collider.isTrigger = true;
		var door = Add<CavernDoor>("Cavern Door");
		Host.Frame();
		// Entries switch fog on and off in turn, starting with on. The player's sound plays on the
		// second entry, and plays stays at 1 across all four entries.
		Touch(door, player);
		Assert.True(RenderSettings.fog);
		Assert.False(player.audio.isPlaying);
		Touch(door, player);
		Assert.False(RenderSettings.fog);
		Assert.True(player.audio.isPlaying);
		Touch(door, player);
		Touch(door, player);
		Assert.Equal(1, player.audio.plays);

		// OnTriggerExit is sent here without an argument.
		door.gameObject.SendMessage("OnTriggerExit");
		Assert.True(Shown("Cavern Door_Block") && Solid("Cavern Door_Block"));
	}

	/// <summary>
	/// Creates every object the quake start looks up by name, each with an AudioSource. The three
	/// blockers also get a Renderer and a Collider. The pickup starts hidden so the test can check
	/// that it appears. Returns the player.
	/// </summary>
	GameObject QuakeScene()
	{
		foreach (string name in new[] { "Fuel Car", "Cavern Door 1", "Monkey_Head", "GemStand", "EarthQuakeTrigger" })
			Make(name, "Untagged", typeof(AudioSource));
		foreach (string name in new[] { "MonkeyHeadPickup", "Cavern Door_Block", "Elevator_Door" })
			Make(name, "Untagged", typeof(Renderer), typeof(Collider), typeof(AudioSource));
		GameObject.Find("MonkeyHeadPickup").renderer.enabled = false;
		return Player();
	}

	[Fact]
	public void EarthQuakeStartsOnceOnThePlayersEntry()
	{
		GameObject player = QuakeScene();
		var trigger = Add<EarthQuakeStart>("QuakeStart");
		// The flags are cleared and five enemies are set, so a drop to exactly 4 shows that two
		// entries fired the trigger only once.
		EarthQuake.quake = PillarFall.fall = false;
		ExplodeOnImpact.EnemiesRemaining = 5;
		Host.Frame();
		Touch(trigger, player);
		Touch(trigger, player);
		Host.Frame();
		Assert.Equal(4, ExplodeOnImpact.EnemiesRemaining);
		Assert.True(Shown("MonkeyHeadPickup") && EarthQuake.quake && PillarFall.fall && GameObject.Find("Fuel Car").audio.isPlaying);
		Assert.False(Shown("Elevator_Door") || Solid("Elevator_Door") || Shown("Cavern Door_Block") || Solid("Cavern Door_Block"));
		Assert.Equal((0, 0), (Count("Monkey_Head"), Count("GemStand")));
		// The Cavern Door 1 sound starts only after about 4 s of play: it is silent at 3.9 s and
		// playing 0.1 s later.
		Play(3.9f);
		Assert.False(GameObject.Find("Cavern Door 1").audio.isPlaying);
		Play(0.1f);
		Assert.True(GameObject.Find("Cavern Door 1").audio.isPlaying);
	}

	[Fact]
	public void QuakeShakesTheGroundAndCameraAndCollapsesTheCavern()
	{
		var ground = Add<EarthQuake>("Ground");
		// The ground starts at x = 10, so each shift shows up as an offset from that point.
		ground.transform.position = new Vector3(10, 0, 0);
		var camera = Add<CameraShake>("Camera");
		var piece = Add<CavernCollapse>("Pillar");
		piece.rocksPrefab = Prefab("Rocks");
		EarthQuake.quake = true;
		Host.Frame();
		// A second physics step in the same frame, as when a frame runs long.
		piece.gameObject.SendMessage("FixedUpdate");
		// After the first frame the ground has risen by 0.3. After another 0.5 s it has also moved
		// by 1.5 along x.
		Near(new Vector3(10, 0.3f, 0), ground.transform.position);
		Assert.NotNull(camera.transform.rigidbody);
		Play(0.5f);
		Near(new Vector3(11.5f, 0.3f, 0), ground.transform.position);
		// The pillar lasts through 0.5 s of quake but is gone by 1 s. It leaves exactly one rocks
		// clone, even though its FixedUpdate ran an extra time.
		Assert.True(piece);
		Play(0.5f);
		Assert.False(piece);
		Assert.Equal(1, Count("Rocks(Clone)"));

		// When the quake ends, 1.1 s is enough to bring the ground back to its start and to remove
		// the Rigidbody from the camera.
		EarthQuake.quake = false;
		Play(1.1f);
		Near(new Vector3(10, 0, 0), ground.transform.position);
		Assert.Null(camera.transform.rigidbody);
	}

	[Fact]
	public void ElevatorRidesDownIntoTheDarkAndBackUp()
	{
		// This train carries a Light, which the ride down switches on in the dark.
		GameObject train = Make("Engine", "Player", typeof(Collider), typeof(Light), typeof(AudioSource));
		GameObject car = Make("Fuel Car", "Untagged", typeof(AudioSource));
		GameObject door = Make("Elevator_Door", "Untagged", typeof(AudioSource), typeof(Renderer), typeof(Collider));
		var lift = Add<Elevator>("Elevator", "Untagged", typeof(AudioSource));
		lift.transform.position = new Vector3(0, -0.7217388f, 0);
		train.transform.position = new Vector3(0, 1, 0);
		Color daylight = RenderSettings.ambientLight;
		TurretControl.canShoot = true;
		car.audio.Play();
		Host.Frame(0.1f);
		Touch(lift, train);
		Assert.False(TurretControl.canShoot);
		// With 0.1 s frames, Play(2.1f, 0.1f) runs 21 frames. By then the elevator is on, the door
		// is solid and the lift's sound is playing.
		Play(2.1f, 0.1f);
		Assert.True(Elevator.isOn && Solid("Elevator_Door") && lift.audio.isPlaying);
		Play(6, 0.1f);
		Assert.Equal((Color.black, true), (RenderSettings.ambientLight, RenderSettings.fog));
		Assert.True(train.transform.light.enabled);
		Play(8, 0.1f);
		Assert.False(Shown("Elevator_Door") || Solid("Elevator_Door"));
		Play(4, 0.1f);
		Assert.False(Elevator.isUp || Elevator.isOn);
		// drop is how far the lift has sunk from its start. The train has moved down by the same
		// amount, so it rode along with the lift.
		float drop = -0.7217388f - lift.transform.position.y;
		Assert.True(drop > 10);
		Near(new Vector3(0, 1 - drop, 0), train.transform.position);

		// After the train leaves the lift, 1.1 s unparents both the train and the fuel car, turns
		// the turret back on and makes the door solid again.
		lift.gameObject.SendMessage("OnTriggerExit", train.collider);
		Play(1.1f, 0.1f);
		Assert.True(train.transform.parent == null && car.transform.parent == null);
		Assert.True(TurretControl.canShoot && Solid("Elevator_Door"));

		// The ride back starts within 18 s of the first ride's end.
		Play(2, 0.1f);
		// The quake flag is set before the second ride. Within 8.6 s the ride clears it and
		// restores daylight, fog off and the light off, and the lift is already above its lowest
		// point.
		EarthQuake.quake = true;
		Touch(lift, train);
		Play(8.6f, 0.1f);
		Assert.Equal((daylight, false, false, false, false), (RenderSettings.ambientLight, RenderSettings.fog, train.transform.light.enabled, EarthQuake.quake, car.audio.isPlaying));
		Assert.True(-0.7217388f - lift.transform.position.y < drop);
		Play(12, 0.1f);
		Assert.True(Elevator.isUp && !Elevator.isOn);
	}

	[Fact]
	public void BoulderRollsAtThePlayerAndOpensTheGatesWhenHit()
	{
		GameObject player = Player();
		foreach (string name in new[] { "Gate_5", "Gate_4", "GuardRail_One", "BackStop" })
			Make(name, "Untagged", typeof(Collider));
		// With the player at the origin, the boulder at z = 200 rolls toward it at 20 per second
		// along -z. Once the player is at z = 150, the boulder stops.
		var boulder = Add<BoulderCode>("Boulder", "Untagged", typeof(Rigidbody));
		boulder.explosion = Prefab("Explosion");
		boulder.transform.position = new Vector3(0, 0, 200);
		Host.Frame();
		Near(new Vector3(0, 0, -20), boulder.rigidbody.velocity);
		player.transform.position = new Vector3(0, 0, 150);
		Host.Frame();
		Assert.Equal(Vector3.zero, boulder.rigidbody.velocity);

		// Of these two hits, only the second comes from an object tagged playerProjo. After them,
		// both gates have moved, the backstop is passable, and the rail and boulder are gone,
		// leaving one explosion.
		Hit(boulder, Make("Rock", "Untagged"));
		Hit(boulder, Make("Napalm", "playerProjo"));
		Host.Frame();
		Near(new Vector3(1155.055f, -20.31772f, 660.5284f), GameObject.Find("Gate_5").transform.position);
		Near(new Vector3(1532.052f, -21.27467f, 708.4946f), GameObject.Find("Gate_4").transform.position);
		Assert.False(Solid("BackStop"));
		Assert.Equal((0, 0, 1), (Count("GuardRail_One"), Count("Boulder"), Count("Explosion(Clone)")));
	}

	[Fact]
	public void DetonateButtonBlowsEveryBombOnce()
	{
		// All three bomb flags start false. The two touches set each flag and together cost one
		// enemy, from 3 down to 2.
		TimeBomb.blow = WindmillBomb.blow = AmmoTimeBomb.blow = false;
		ExplodeOnImpact.EnemiesRemaining = 3;
		var button = Add<DetonateButton>("Detonate", "Untagged", typeof(AudioSource));
		button.RedButtonDown = Prefab("Pressed");
		GameObject player = Player();
		Host.Frame();
		Touch(button, player);
		Touch(button, player);
		Assert.True(TimeBomb.blow && WindmillBomb.blow && AmmoTimeBomb.blow && button.audio.isPlaying);
		// The 500 points arrive between 0.58 s and 0.62 s, together with the pressed prefab and
		// the removal of the button.
		Play(0.58f);
		Assert.Equal(0, Score.score);
		Play(0.04f);
		Assert.Equal((500, 500, 1, 2, 0), (Score.lvlScore, Score.score, Count("Pressed(Clone)"), ExplodeOnImpact.EnemiesRemaining, Count("Detonate")));
	}

	[Fact]
	public void SatelliteButtonBlowsTheBombThenTheConeFallsAndTheDishSmokes()
	{
		TimeBomb.blow = false;
		ExplodeOnImpact.EnemiesRemaining = 3;
		var button = Add<SateliteRedButtonUp>("SatButton", "Untagged", typeof(AudioSource));
		button.buttonDown = Prefab("Pressed");
		GameObject cone = Make("SateliteCone", "Untagged", typeof(Rigidbody));
		cone.transform.rigidbody.isKinematic = true;
		Add<SateliteUnKenimatic>("Satelite");
		Add<SateliteDishFire>("Dish").spawn = Prefab("Smoke");
		Host.Frame();
		Touch(button, Player());
		Assert.Equal(1, Count("Pressed(Clone)"));
		Assert.True(button.audio.isPlaying);
		// The bomb flag turns on between 0.48 s and 0.52 s after the touch, and the enemy count
		// drops by one at the same time.
		Play(0.48f);
		Assert.False(TimeBomb.blow);
		Play(0.04f);
		Assert.True(TimeBomb.blow);
		Assert.Equal((2, 0), (ExplodeOnImpact.EnemiesRemaining, Count("SatButton")));

		// Counting from the touch, the cone stays kinematic until 1.48 s and has fallen by 1.52 s,
		// when smoke has also appeared.
		Play(0.96f);
		Assert.True(cone.transform.rigidbody.isKinematic);
		Assert.Equal(0, Count("Smoke(Clone)"));
		Play(0.04f);
		Assert.False(cone.transform.rigidbody.isKinematic);
		Assert.True(Count("Smoke(Clone)") > 0);
	}

	[Fact]
	public void RoadBlockOpensForThePlayer()
	{
		GameObject bar = Make("RBBar", "Untagged"), cube = Make("RBCube", "Untagged");
		var roadBlock = Add<RoadBlockOpen>("RoadBlock");
		Host.Frame();
		Touch(roadBlock, Player());
		Near(new Vector3(163.7261f, 29.64557f, 1644.763f), bar.transform.position);
		Near(new Vector3(292.7805f, 270.4604f, 5.291958f), bar.transform.eulerAngles);
		Near(new Vector3(169.2145f, 16.57679f, 1644.719f), cube.transform.position);
		Near(new Vector3(337.2195f, 90.46046f, 180f), cube.transform.eulerAngles);
	}

	[Fact]
	public void BarrelExplodesAndExplosionsClearThemselves()
	{
		var barrel = Add<ExplodeSingle>("Barrel");
		// The explosion prefab carries KillMeOverTime. Its clone is still present 0.96 s after the
		// blast and gone one frame later.
		barrel.explosion = Prefab("Explosion", "Untagged", typeof(KillMeOverTime));
		Host.Frame();
		Hit(barrel, Make("Rock", "Untagged"));
		Host.Frame();
		Assert.Equal((0, 1), (Count("Barrel"), Count("Explosion(Clone)")));
		Play(0.96f);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Host.Frame();
		Assert.Equal(0, Count("Explosion(Clone)"));
	}

	[Fact]
	public void RadarSpinsAndTheBrickWallStacksCubes()
	{
		var radar = Add<RadarSpin>("Radar");
		Add<BrickWallCode>("Wall");
		// Play(0.1f) runs five 0.02 s frames, turning the radar 5 degrees about z.
		Play(0.1f);
		Near(new Vector3(0, 0, 5), radar.transform.eulerAngles);
		// The bricks are the only rigidbodies in the scene. Brick i sits at (i % 5, i / 5, 50), so
		// i = 7 is at (2, 1, 50). The check depends on the rigidbodies coming back in creation
		// order.
		var bricks = (Rigidbody[])Object.FindObjectsOfType(typeof(Rigidbody));
		Assert.Equal(25, bricks.Length);
		for (int i = 0; i < 25; i++)
			Near(new Vector3(i % 5, i / 5, 50), bricks[i].transform.position);
	}

	[Fact]
	public void MusicIsCuedButSilentAndScreenshotsAreTakenOnClick()
	{
		var music = Add<MusicPause>("Music", "Untagged", typeof(AudioSource));
		var camera = Add<ScreenShot>("ScreenShot", "Untagged", typeof(Collider));
		Host.Frame();
		// The music is started once in the first frame and is no longer playing by the end of that
		// frame.
		Assert.Equal((1, false), (music.audio.plays, music.audio.isPlaying));
		camera.gameObject.SendMessage("OnMouseDown");
		camera.gameObject.SendMessage("OnMouseDown");
		// Each click adds one capture call, and both calls use the same file name.
		Assert.Equal(new[] { "CaptureScreenshot Screenshot.png", "CaptureScreenshot Screenshot.png" }, Application.calls);
	}
}
