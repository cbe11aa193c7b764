/*
 * Tests the train controller, its pickups and weapons, enemy guns and the boss in SceneTest's
 * empty scene. Train() builds the controller with a napalm prefab and two spawn-point children,
 * then plays one frame, so tests that use it begin after start-up. Tests drive the game through
 * Input.SetAxis, Hold and Press, then step frames. Shared statics such as MoveAround.AmmoCount,
 * RocketPickup.gotIt and LaserPickup.gotLaser pass state between scripts, and tests set them
 * explicitly where the outcome depends on them.
 */
using UnityEngine;
using Xunit;

/// <summary>The train, its weapons, the enemies' guns and the boss.</summary>
public class TrainTests : SceneTest
{
	MoveAround Train()
	{
		var train = Add<MoveAround>("Engine", "Player");
		train.bullitPrefab = Prefab("Napalm", "playerProjo", typeof(Rigidbody));
		Make("SpawnPoint", "Untagged").transform.parent = train.transform;
		Make("SpawnPoint2", "Untagged").transform.parent = train.transform;
		Host.Frame();
		return train;
	}

	[Fact]
	public void TrainDrivesTurnsAndFiresNapalm()
	{
		MoveAround train = Train();
		// Full forward input for 1 s, which is fifty frames, moves the train 70 units along z.
		Input.SetAxis("Vertical", 1);
		Play(1);
		Near(new Vector3(0, 0, 70), train.transform.position);

		Input.SetAxis("Vertical", 0);
		// Full right input for 18 frames turns the train 90 degrees to face +x, or 5 degrees per
		// frame.
		Input.SetAxis("Horizontal", 1);
		Play(18 * 0.02f);
		Near(new Vector3(1, 0, 0), train.transform.forward);

		// One frame with space held fires from both spawn points: two clones appear and ammo falls
		// by two, to 248.
		Input.Hold(KeyCode.Space);
		Host.Frame();
		Assert.Equal((2, 248), (Count("Napalm(Clone)"), MoveAround.AmmoCount));
		Input.Hold(KeyCode.Space, false);
		Host.Frame();
		Assert.True(GameObject.FindWithTag("playerProjo").transform.rigidbody.velocity.x > 0);
		Assert.Contains("Napalm:   248", GUI.shown);
	}

	[Fact]
	public void TrainSpeedNapalmLimitsAndStart()
	{
		var train = Add<MoveAround>("Engine", "Player");
		train.EnemyCount = 7;
		Host.Frame();
		Assert.Equal(7, MoveAround.GlobalCount);

		// Holding X for 1 s brings the speed to 120, and from 299 it stops at a cap of 300.
		// Holding Z from 14 stops at a floor of 10.
		Input.Hold(KeyCode.X);
		Play(1);
		Assert.Equal(120, train.speed);
		train.speed = 299;
		Play(0.1f);
		Assert.Equal(300, train.speed);
		Input.Hold(KeyCode.X, false);
		Input.Hold(KeyCode.Z);
		train.speed = 14;
		Play(0.1f);
		Assert.Equal(10, train.speed);

		// Ammo above 250 is cut back to 250 within one frame. A negative count is raised to 0, and
		// no shot is fired even though space is held.
		MoveAround.AmmoCount = 400;
		Host.Frame();
		Assert.Equal(250, MoveAround.AmmoCount);
		Input.Hold(KeyCode.Space);
		MoveAround.AmmoCount = -5;
		Host.Frame();
		Assert.Equal(0, MoveAround.AmmoCount);
		Assert.Equal(0, Count("Napalm(Clone)"));
	}

	[Fact]
	public void TrainTumblesWhenShotAndHoldsWhileBriefed()
	{
		MoveAround train = Train();
		// A hit from an object tagged enemyProjo starts a tumble, and after one frame the yaw is
		// 16 degrees.
		train.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Make("Shell", "enemyProjo")));
		Host.Frame();
		Assert.Equal(16, train.transform.eulerAngles.y, 2);
		// The loop requires tumbleSpeed to fall every frame until it is below 1. One frame after
		// that, gotHit clears and the three tumble values are back at their starting numbers.
		for (float speed = train.tumbleSpeed; speed >= 1; speed = train.tumbleSpeed)
		{
			Host.Frame();
			Assert.True(train.tumbleSpeed < speed);
		}
		Assert.True(MoveAround.gotHit);
		Host.Frame();
		Assert.False(MoveAround.gotHit);
		Assert.Equal((800f, 0.01f, 0.1f), (train.tumbleSpeed, train.decreaseTime, train.decayTime));

		// With canMove false, a full second of input leaves both position and facing unchanged.
		GlobalVar.canMove = false;
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", 1);
		Vector3 at = train.transform.position, facing = train.transform.forward;
		Play(1);
		Assert.Equal((at, facing), (train.transform.position, train.transform.forward));
	}

	[Fact]
	public void NapalmBarrelRefillsAnUnfullTank()
	{
		Train();
		GameObject player = GameObject.Find("Engine");
		var barrel = Add<NapalmBarrel>("Barrel");
		// At 200 ammo the barrel adds 100 at once, to 300, and costs 25 points. The next frame
		// trims the ammo to 250 and removes the barrel.
		MoveAround.AmmoCount = 200;
		Touch(barrel, player);
		Assert.Equal((300, -25, -25), (MoveAround.AmmoCount, Score.lvlScore, Score.score));
		Host.Frame();
		Assert.Equal(250, MoveAround.AmmoCount);
		Assert.False(barrel);

		// With a full tank the player does not use this barrel, and a rock touching it has no
		// effect even when ammo drops to 10, so the barrel stays and the score stays at -25.
		var full = Add<NapalmBarrel>("Barrel");
		Touch(full, player);
		Touch(full, Make("Rock", "Untagged", typeof(Collider)));
		MoveAround.AmmoCount = 10;
		Touch(full, Make("Rock", "Untagged", typeof(Collider)));
		Host.Frame();
		Assert.True(full);
		Assert.Equal(-25, Score.score);
	}

	[Fact]
	public void RocketPickupArmsTheLauncherForOneShot()
	{
		GameObject player = Player();
		var launcher = Add<RocketLauncher>("Launcher", "Untagged", typeof(Renderer));
		launcher.renderer.enabled = false;
		launcher.bulletPrefab = Prefab("Rocket", "Untagged", typeof(Rigidbody), typeof(RocketPrefab));
		GameObject spawn = Make("LauncherSpawnPoint", "Untagged");
		spawn.transform.position = new Vector3(0, 2, 5);
		spawn.transform.parent = launcher.transform;
		Make("InitWayPoint", "InitWayPoint").transform.position = new Vector3(0, 2, 105);
		Make("TankTurret", "Untagged").transform.position = new Vector3(100, 2, 5);
		var pickup = Add<RocketPickup>("RocketPickup", "Untagged");
		RocketPickup.gotIt = SmoothTankFollow.CanShoot = false;
		Host.Frame();
		// After one frame the pickup has turned 1 degree about y.
		Near(new Vector3(0, 1, 0), pickup.transform.eulerAngles);
		// Pressing space before the pickup fires nothing.
		Input.Press(KeyCode.Space);
		Host.Frame();
		Assert.Equal(0, Count("Rocket(Clone)"));

		Touch(pickup, player);
		Host.Frame();
		Assert.False(pickup);
		Assert.True(launcher.renderer.enabled && RocketPickup.gotIt && SmoothTankFollow.CanShoot);

		// The first press after the pickup launches one rocket from the spawn point and clears
		// gotIt. After 1 s the rocket flies at 50 along +z, toward the waypoint.
		Input.Press(KeyCode.Space);
		Host.Frame();
		Transform rocket = GameObject.FindWithTag("Rocket").transform;
		Near(new Vector3(0, 2, 5), rocket.transform.position);
		Assert.False(RocketPickup.gotIt);
		Play(1);
		Near(new Vector3(0, 0, 50), rocket.rigidbody.velocity);
		// A second press fires nothing, and by 10 s after launch the launcher itself has been
		// removed.
		Input.Press(KeyCode.Space);
		Play(9);
		Assert.Equal(1, Count("Rocket(Clone)"));
		Assert.False(launcher);
	}

	[Fact]
	public void RocketTurnsAtTheWayPointAndDiesOnAnEnemy()
	{
		GameObject wayPoint = Make("InitWayPoint", "InitWayPoint");
		wayPoint.transform.position = new Vector3(0, 0, 100);
		Make("TankTurret", "Untagged").transform.position = new Vector3(100, 0, 0);
		// The rocket is instantiated directly, so it is named Rocket(Clone) and carries the Rocket
		// tag.
		var rocket = (Transform)Object.Instantiate(Prefab("Rocket", "Rocket", typeof(Rigidbody), typeof(RocketPrefab)), Vector3.zero, Quaternion.identity);
		Host.Frame();
		Near(new Vector3(0, 0, 50), rocket.rigidbody.velocity);
		// Hitting the waypoint removes it, and within two frames the rocket turns to face the
		// turret at +x.
		Hit(rocket, wayPoint);
		Play(0.04f);
		Assert.False(wayPoint);
		Near(new Vector3(1, 0, 0), rocket.forward);
		Hit(rocket, Make("Bunker", "Enemy"));
		Host.Frame();
		Assert.False(rocket);
	}

	[Fact]
	public void LaserFiresForAMomentWhenSpaceIsPressedAfterPickup()
	{
		var cannon = Add<LaserCanonScript>("Laser", "PlayerLaser", typeof(Renderer), typeof(AudioSource));
		GameObject beam = Make("LaserBeamCollider", "PlayerLaser", typeof(Collider));
		var pickup = Add<LaserPickup>("LaserPickup");
		Host.Frame();
		// Before the pickup, space leaves the beam hidden and its collider still a trigger.
		Input.Press(KeyCode.Space);
		Host.Frame();
		Assert.False(cannon.renderer.enabled);
		Assert.True(beam.collider.isTrigger);

		Touch(pickup, Player());
		Host.Frame();
		Assert.True(LaserPickup.gotLaser);
		Assert.False(pickup);
		// After the pickup, each press shows the beam for about 0.3 s. It is visible and solid at
		// 0.28 s, and hidden and a trigger again by 0.32 s.
		Input.Press(KeyCode.Space);
		Host.Frame();
		Assert.True(cannon.renderer.enabled && cannon.audio.isPlaying);
		Assert.False(beam.collider.isTrigger);
		Play(0.28f);
		Assert.True(cannon.renderer.enabled);
		Assert.False(beam.collider.isTrigger);
		Play(0.04f);
		Assert.False(cannon.renderer.enabled);
		Assert.True(beam.collider.isTrigger);
	}

	[Fact]
	public void BossChasesShowsItsLaserAndSplitsWhenLasered()
	{
		GameObject player = Player();
		var boss = Add<MUTHA_AI>("Mutha", "Enemy", typeof(Rigidbody));
		boss.transform.position = new Vector3(0, 0, 300);
		boss.baby = Prefab("Baby");
		boss.explosion = Prefab("Explosion");
		var laser = Add<LaserShow>("MuthaLaser", "Untagged", typeof(Renderer), typeof(MuthaLaserSound), typeof(AudioSource));
		laser.transform.position = boss.transform.position;
		laser.transform.parent = boss.transform;
		laser.target = player.transform;
		player.transform.position = new Vector3(0, 0, 150);
		Host.Frame();
		// With the player 150 away, the boss moves toward it at 20 with the laser off. With the
		// player 50 away, the boss stops and shows the laser, whose sound plays at least four
		// times in 0.1 s.
		Near(new Vector3(0, 0, -20), boss.rigidbody.velocity);
		Assert.False(laser.renderer.enabled);
		Assert.Equal(0, laser.audio.plays);

		player.transform.position = new Vector3(0, 0, 250);
		Play(0.1f);
		Assert.Equal(Vector3.zero, boss.rigidbody.velocity);
		Assert.True(laser.renderer.enabled);
		Assert.True(laser.audio.plays >= 4);

		// A hit tagged PlayerLaser while gotLaser is set destroys the boss, leaves two babies and
		// one explosion, clears gotLaser and removes one enemy from the count.
		LaserPickup.gotLaser = true;
		ExplodeOnImpact.EnemiesRemaining = 3;
		Hit(boss, Make("Beam", "PlayerLaser"));
		Host.Frame();
		Assert.False(boss);
		Assert.Equal((2, 1, false, 2, true), (Count("Baby(Clone)"), Count("Explosion(Clone)"), LaserPickup.gotLaser, ExplodeOnImpact.EnemiesRemaining, MUTHA_AI.dead));
	}

	[Fact]
	public void HowitzerShellsWhereTheTrainIsAndRepeats()
	{
		GameObject player = Player();
		var gun = Add<HowitzerFire>("Howitzer1", "Untagged", typeof(AudioSource));
		gun.explosion = Prefab("Shell");
		// The shared howitzerCount is set to 1 here and back to 0 at the end, and the gun fires
		// only while it is nonzero.
		GlobalVar.howitzerCount = 1;
		Host.Frame();
		// The gun's sound starts between 1.9 s and 2.2 s after the player enters.
		Touch(gun, player);
		Play(1.9f, 0.1f);
		Assert.False(gun.audio.isPlaying);
		Play(0.3f, 0.1f);
		Assert.True(gun.audio.isPlaying);
		// After the player moves, the one shell so far lands at a spot that follows the player's
		// new position.
		player.transform.position = new Vector3(10, 0, 0);
		Play(3, 0.1f);
		Assert.Equal(1, Count("Shell(Clone)"));
		Near(new Vector3(18, 0, 8), GameObject.Find("Shell(Clone)").transform.position);
		Play(34, 0.1f);
		Assert.True(Count("Shell(Clone)") > 1);

		// With the count at 0, no shell is added or removed over the next 10 s.
		GlobalVar.howitzerCount = 0;
		Play(5, 0.1f);
		int shells = Count("Shell(Clone)");
		Play(10, 0.1f);
		Assert.Equal(shells, Count("Shell(Clone)"));
	}
}
