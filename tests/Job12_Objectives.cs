/*
 * Scenario tests for mission objectives: fleeing targets, escaping vehicles and helicopters,
 * hostage and convoy failures, tank and turret fire, and the game controller's completion, pause
 * and health checks. Each test starts from the LevelTest base plus a hidden failure-reason canvas,
 * a Text holding "-", and a GameController with hidden screens, all built in the constructor.
 * Mover builds hoMove paths, and Failed asserts the whole failure state. FailsOnce steps frame by
 * frame until the canvas appears, then checks that the failure is not raised again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job12_Objectives : LevelTest
{
	/// <summary>
	/// Created anew for each test; the objective scripts are handed canvas and reason so the
	/// expected failure text can be read back.
	/// </summary>
	GameObject canvas;
	Text reason;
	GameController gc;

	public Job12_Objectives()
	{
		// The canvas starts hidden; its activeSelf is the signal that FailsOnce waits for.
		canvas = Hidden("CanvasFailedReason");
		// "-" is the text left when no reason is written, as the unrecognised-language row
		// expects.
		reason = TextObject("Reason", "-");
		gc = Controller();
	}

	/// <summary>
	/// Reparents each point under a new PathManager named after the mover, in the given order. The
	/// mover starts enabled unless the test turns it off.
	/// </summary>
	static hoMove Mover(GameObject go, float speed, params GameObject[] points)
	{
		PathManager path = Add<PathManager>(go.name + "Path");
		foreach (GameObject p in points) p.transform.parent = path.transform;
		hoMove m = go.AddComponent<hoMove>();
		m.pathContainer = path;
		m.speed = speed;
		return m;
	}
	/// <summary>
	/// Failure means the reason canvas and failed screen are shown, both game-over flags are set,
	/// and the text matches exactly.
	/// </summary>
	void Failed(string text)
	{
		Assert.True(canvas.activeSelf && gc.missionFailedScreen.activeSelf);
		Assert.True(GameController.isGameOver && GameController.isMissionFailedUnKilled);
		Assert.Equal(text, reason.text);
	}
	// Runs to the failure (at most `within` seconds), then checks that it does not come again.
	void FailsOnce(string text, float within)
	{
		// One frame per pass, so within = 8 allows up to 240 frames; the loop exits on the first
		// frame the canvas shows.
		for (int i = 0; i < within * 30 && !canvas.activeSelf; i++) Engine.Step();
		Failed(text);
		// Hiding the canvas and running one more second makes any repeated failure visible as the
		// canvas coming back on.
		canvas.SetActive(false);
		Engine.Run(1);
		Assert.False(canvas.activeSelf);
	}

	/// <summary>
	/// The target walks 4 units at speed 2 to P0 and idles. After the first shot it runs through
	/// its running points, is moved to y = -10000, and the car's mover starts. The escape failure
	/// comes only about 5 s later.
	/// </summary>
	[Fact]
	public void Level1TargetFleesAndMissionFails()
	{
		At("Player", 0, -30);
		GameObject car = At("Car", 20, 8);
		hoMove drive = Mover(car, 5, At("C0", 40, 8));
		drive.enabled = false;
		GameObject target = Actor("Target", 0, 0);
		Level1ObjectiveAI ai = target.AddComponent<Level1ObjectiveAI>();
		ai.patrolPoints = new[] { At("P0", 4, 0) };
		ai.runningPoints = new[] { At("R0", 4, 8), At("R1", 12, 8) };
		ai.patrolspeed = 2; ai.runningSpeed = 5; ai.stopDistance = 0.5f;
		ai.walkAnim = Clip("walk"); ai.runAnim = Clip("run"); ai.StaticAnimations = new[] { Clip("idle") };
		ai.vehicle = car; ai.CanvasFailedReason = canvas; ai.objectiveFailReasonText = reason;
		Engine.Run(1);
		Assert.True(Playing(target, "walk"));
		Engine.Run(2);
		Near(target, ai.patrolPoints[0], 0.5f);
		Assert.True(Playing(target, "idle"));

		FPSInputController.firstFire = true;
		Engine.Run(1.5f);
		Assert.True(Playing(target, "run"));
		Engine.Run(3);
		Assert.Equal(-10000, target.transform.position.y);
		Assert.True(drive.enabled && car.transform.position.x > 21);
		Assert.False(canvas.activeSelf || GameController.isGameOver);
		Engine.Run(5);
		Failed("High priority target has escaped !");
	}

	/// <summary>
	/// English and Chinese rows expect a translated reason. An unrecognised language leaves "-"
	/// while the failure flags and screens still apply. The reason appears between 5.9 and 6.1 s.
	/// </summary>
	[Theory]
	[InlineData("English", "Hostage died !")]
	[InlineData("Chinese", "人质死了！")]
	[InlineData("Klingon", "-")]
	public void FailReasonByLanguage(string language, string text)
	{
		PlayerPrefs.SetString("m_Language", language);
		Level7HostageMissionFailed f = Add<Level7HostageMissionFailed>("HostageFail");
		f.CanvasFailedReason = canvas; f.objectiveFailReasonText = reason;
		Engine.Run(5.9f);
		Assert.False(canvas.activeSelf);
		Engine.Run(0.2f);
		Failed(text);
	}

	/// <summary>
	/// No shot is fired, so the agent finishes its two patrol points and is moved to y = -10000.
	/// The van's mover is then enabled with its stop-at-fifth-point flag cleared and speed set to
	/// 4, and the delivery failure follows.
	/// </summary>
	[Fact]
	public void Level2UnshotAgentDelivers()
	{
		GameObject van = At("Van", 20, 0);
		hoMove drive = Mover(van, 1, At("V0", 40, 0));
		drive.enabled = false;
		drive.isStopAtFifthPoint = true;
		GameObject agent = Actor("AgentS", 0, 0);
		Level2ObjectiveAI ai = agent.AddComponent<Level2ObjectiveAI>();
		ai.patrolPoints = new[] { At("P0", 3, 0), At("P1", 6, 0) };
		ai.runningPoints = ai.patrolPoints;
		ai.patrolspeed = 3; ai.stopDistance = 0.5f; ai.waitForNextPoint = 0.5f;
		ai.walkAnim = Clip("walk"); ai.runAnim = Clip("run"); ai.StaticAnimations = new[] { Clip("idle") };
		ai.vehicle = van; ai.CanvasFailedReason = canvas; ai.objectiveFailReasonText = reason;
		Engine.Run(3);
		Assert.Equal(-10000, agent.transform.position.y);
		Assert.True(drive.enabled && !drive.isStopAtFifthPoint && drive.speed == 4);
		Engine.Run(5);
		Failed("Agent S has delivered the package !");
	}

	/// <summary>
	/// Nothing moves until the skip button is clicked. The commander then runs and ends at y =
	/// 128.78, the helicopter takes off about two seconds later, and the escape failure comes with
	/// the animator's AnimValue at 1.
	/// </summary>
	[Fact]
	public void Level6WaitsForSkipThenHeliFlies()
	{
		BinocAnimSkipBtn skip = Add<BinocAnimSkipBtn>("SkipBtn");
		skip.gameObject.AddComponent<Button>().onClick.AddListener(skip.SkipClicked);
		GameObject heli = At("Heli", 0, 20);
		level6HelicopterAI fly = heli.AddComponent<level6HelicopterAI>();
		fly.enabled = false;
		fly.myAnimator = heli.AddComponent<Animator>();
		fly.FlyingPoints = new[] { At("up", 0, 20, null, 3), At("forward", 0, 40, null, 3) };
		GameObject boss = Actor("Commander", 0, 0);
		Level6ObjectiveAI ai = boss.AddComponent<Level6ObjectiveAI>();
		ai.patrolPoints = ai.runningPoints = new[] { At("R0", 0, 4), At("R1", 0, 8) };
		ai.patrolspeed = 2; ai.stopDistance = 0.5f; ai.waitForNextPoint = 1;
		ai.walkAnim = Clip("walk"); ai.runAnim = Clip("run");
		ai.Heli = heli; ai.CanvasFailedReason = canvas; ai.objectiveFailReasonText = reason;
		Engine.Run(3);
		Assert.Equal(Vector3.zero, boss.transform.position);
		// Click goes through the Button's onClick, which reaches SkipClicked only because of the
		// listener added above.
		Click("SkipBtn");
		Assert.True(BinocAnimSkipBtn.skipClicked);
		Engine.Run(6.5f);
		Assert.Equal(128.78f, boss.transform.position.y);
		Assert.False(fly.enabled);
		Engine.Run(2);
		Assert.True(fly.enabled && heli.transform.position.y > 0.5f);
		Assert.False(canvas.activeSelf);
		Engine.Run(3);
		Failed("Terrorist commander has escaped !");
		Assert.True(heli.transform.position.z > 25 && fly.myAnimator.GetInteger("AnimValue") == 1);
	}

	/// <summary>
	/// Runs both helicopter types, with and without a shot. skipClicked starts true so that level 6
	/// does not wait for the button.
	/// </summary>
	[Theory]
	[InlineData(6, false)]
	[InlineData(6, true)]
	[InlineData(9, false)]
	[InlineData(9, true)]
	public void TargetAndHeliStopAtTheirLastPoints(int level, bool shot)
	{
		const float ground = 128.78f;
		BinocAnimSkipBtn.skipClicked = true;
		FPSInputController.firstFire = shot;
		GameObject heli = At("Heli", 0, 20), up = At("up", 0, 20, null, 3);
		Behaviour fly;
		if (level == 6) { level6HelicopterAI h = heli.AddComponent<level6HelicopterAI>(); h.FlyingPoints = new[] { up }; h.myAnimator = heli.AddComponent<Animator>(); fly = h; }
		else { Level9HelicopterFlyingAI h = heli.AddComponent<Level9HelicopterFlyingAI>(); h.flyingPoints = new[] { up.transform }; fly = h; }
		fly.enabled = false;
		GameObject target = Actor("Target", 0, 0);
		target.transform.position = new Vector3(0, ground, 0);
		// The objective type is looked up by name in the assembly holding Gun. dynamic lets one
		// set of field assignments serve both types, which share these field names.
		dynamic ai = target.AddComponent(typeof(Gun).Assembly.GetType("Level" + level + "ObjectiveAI"));
		ai.patrolPoints = ai.runningPoints = new[] { At("R0", 0, 4, null, ground), At("R1", 0, 8, null, ground) };
		ai.patrolspeed = ai.runningSpeed = 2f; ai.stopDistance = 0.5f; ai.waitForNextPoint = 1f;
		ai.walkAnim = Clip("walk"); ai.runAnim = Clip("run");
		ai.Heli = heli; ai.CanvasFailedReason = canvas; ai.objectiveFailReasonText = reason;
		// Failure must appear within 20 s and only once. The helicopter must then be within 0.5 of
		// its single flying point, not past it.
		FailsOnce(level == 6 ? "Terrorist commander has escaped !" : "Secret agent got the package and flied away!", 20);
		Near(heli, up, 0.5f);
	}

	/// <summary>
	/// With the shot already fired, the leader runs 8 units to R0 at speed 5 and is parented to the
	/// truck, whose mover starts. It then rides along: y stays at its start value and z passes 10
	/// as the truck heads for z = 40. The flight failure must follow within 8 s, once.
	/// </summary>
	[Fact]
	public void Level8LeaderRidesOff()
	{
		GameObject truck = At("Truck", 8, 0);
		hoMove drive = Mover(truck, 5, At("T0", 8, 40));
		drive.enabled = false;
		GameObject leader = Actor("Leader", 0, 0);
		leader.transform.position = new Vector3(0, 132.53f, 0);
		Level8ObjectiveAI ai = leader.AddComponent<Level8ObjectiveAI>();
		ai.patrolPoints = new[] { leader };
		ai.runningPoints = new[] { At("R0", 8, 0, null, 132.53f) };
		ai.runningSpeed = 5; ai.stopDistance = 0.5f;
		ai.walkAnim = Clip("walk"); ai.runAnim = Clip("run"); ai.StaticAnimations = new[] { Clip("idle") };
		ai.vehicle = truck; ai.CanvasFailedReason = canvas; ai.objectiveFailReasonText = reason;
		FPSInputController.firstFire = true;
		Engine.Run(3);
		Assert.Equal(truck.transform, leader.transform.parent);
		Assert.True(drive.enabled);
		Engine.Run(2);
		Assert.Equal(132.53f, leader.transform.position.y, 2);
		Assert.True(leader.transform.position.z > 10);
		FailsOnce("Terrorist leader has fled from the base !", 8);
	}

	/// <summary>
	/// The truck's first path point coincides with Base at (0,10), reached in 2 s at speed 5; the
	/// truck AI then sets the mover's speed to 0 and reports failure.
	/// </summary>
	[Fact]
	public void OilTruckReachesBase()
	{
		GameObject truck = At("OilTruck", 0, 0), b = At("Base", 0, 10);
		hoMove drive = Mover(truck, 5, At("T0", 0, 10), At("T1", 0, 30));
		Level5ObjectiveTruckAI ai = truck.AddComponent<Level5ObjectiveTruckAI>();
		ai.targetPosition = b; ai.CanvasFailedReason = canvas; ai.objectiveFailReasonText = reason;
		Engine.Run(3);
		Near(truck, b, 1);
		Assert.Equal(0, drive.speed);
		FailsOnce("Oil truck has reached the base !", 5);
	}

	/// <summary>
	/// In one row the guard is destroyed at 1 s. After the shot the hostage AI holds for about 2 s.
	/// With the guard alive, the hostage object is destroyed, the guard's patrol resumes, blood, a
	/// ragdoll and a muzzle flash appear, and the hostage failure follows. With the guard dead, the
	/// hostage hides and no failure appears.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void HostageShotUnlessGuardDead(bool guardAlive)
	{
		At("Player", 0, -30);
		GameObject guard = Actor("Guard", 0, 5), hostage = Actor("Hostage", 0, 0, "Untagged");
		EnemypetrolAI gp = Patrol(guard, guard);
		gp.enabled = false;
		Level7HostageAI h = hostage.AddComponent<Level7HostageAI>();
		h.myEnemy = h.flashPos = guard;
		h.hostageHidingAnim = Clip("sit");
		h.muzzleFlashOfEnemy = Prefab("Muzzle"); h.myRagdoll = Prefab("Ragdoll");
		h.myBlood = Hidden("Blood"); h.bloodProjector = Hidden("BloodProjector");
		h.Level7HostageMissionFailScenario = Hidden("HostageFailScenario");
		Level7HostageMissionFailed f = h.Level7HostageMissionFailScenario.AddComponent<Level7HostageMissionFailed>();
		f.CanvasFailedReason = canvas; f.objectiveFailReasonText = reason;
		Engine.Run(1);
		if (!guardAlive) Object.Destroy(guard);
		FPSInputController.firstFire = true;
		Engine.Run(1.9f);
		Assert.NotNull(hostage.GetComponent<Level7HostageAI>());
		Engine.Run(0.2f);
		if (guardAlive)
		{
			Assert.True(hostage == null && gp.enabled);
			Assert.True(h.myBlood.activeSelf && h.bloodProjector.activeSelf && GameObject.Find("Ragdoll") && GameObject.Find("Muzzle"));
			Engine.Run(6);
			Failed("Hostage died !");
		}
		else
		{
			Assert.True(Playing(hostage, "sit") && !h.Level7HostageMissionFailScenario.activeSelf);
			Engine.Run(6);
			Assert.False(canvas.activeSelf);
		}
	}

	/// <summary>
	/// The convoy moves toward z = 20 at speed 5. At 2 s it is near z = 10, short of the checkpoint
	/// at z = 15, so the game is not over; by 3 s it reaches 15 and the failed screen shows.
	/// </summary>
	[Fact]
	public void ConvoyArrivalEndsGame()
	{
		GameObject convoy = At("Convoy", 0, 0);
		Mover(convoy, 5, At("C0", 0, 20));
		Add<WithoutFireGameOver>("Checkpoint").mover = convoy;
		// The checkpoint is found by name because Add returned the component, whose mover field
		// was set inline.
		GameObject.Find("Checkpoint").transform.position = new Vector3(0, 0, 15);
		Engine.Run(2);
		Assert.False(GameController.isGameOver);
		Engine.Run(1);
		Assert.True(GameController.isGameOver && gc.missionFailedScreen.activeSelf);
	}

	/// <summary>
	/// The runner moves 3 units to R0 at speed 5. Within 1 s the seated soldier is hidden and the
	/// rotor spins with sound, and by 3 s the helicopter has lifted off. By 6 s BaseCommanderInfo
	/// shows with the helicopter past z = 12, heading for T1, which has a HelIForwardPoint tag and
	/// a 2-unit sphere collider. Game over follows by 9 s, and the helicopter continues to T2.
	/// </summary>
	[Fact]
	public void BoardedHeliEscapes()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		GameObject heli = At("Heli", 0, 10), rotor = At("Rotator", 0, 10, heli), seat = At("HeliSoldier", 0, 3), runner = At("Runner", 0, 0);
		heli.AddComponent<AudioSource>().enabled = false;
		heli.AddComponent<Rigidbody>();
		StartHeli start = rotor.AddComponent<StartHeli>();
		start.enabled = false;
		start.topFan = start.backFan = rotor;
		start.speedTopFan = start.speedBackFan = 10;
		FlyHeliAtPath fly = heli.AddComponent<FlyHeliAtPath>();
		fly.enabled = false;
		GameObject t1 = At("T1", 0, 30, null, 4);
		t1.tag = "HelIForwardPoint";
		t1.AddComponent<SphereCollider>().radius = 2;
		fly.targetPoints = new[] { At("T0", 0, 10, null, 4), t1, At("T2", 0, 60, null, 4) };
		fly.heliMovmentSpeed = 5; fly.BaseCommanderInfo = Hidden("BaseCommanderInfo");
		Mover(runner, 5, At("R0", 0, 3));
		SoldierReachHeli reach = runner.AddComponent<SoldierReachHeli>();
		reach.heliSoldier = seat; reach.Heli = heli; reach.rotator = rotor;
		Engine.Run(1);
		Assert.True(!seat.activeSelf && start.enabled && heli.GetComponent<AudioSource>().enabled);
		Assert.NotEqual(0, rotor.transform.eulerAngles.y);
		Assert.False(fly.enabled);
		Engine.Run(2);
		Assert.True(fly.enabled && heli.transform.position.y > 0.5f);
		Engine.Run(3);
		Assert.True(fly.BaseCommanderInfo.activeSelf && heli.transform.position.z > 12);
		Assert.False(GameController.isGameOver);
		Engine.Run(3);
		Assert.True(GameController.isGameOver && GameController.isMissionFailedUnKilled && gc.missionFailedScreen.activeSelf);
		Engine.Run(7);
		Near(heli, fly.targetPoints[2], 1);
	}

	/// <summary>
	/// Nothing happens before the first shot. Half a second after it, the path mover and rotor
	/// sound start. A second later fire effects 1 and 3, the health decreaser and the gunfire sound
	/// are on, and one frame of game over turns the decreaser and gunfire off.
	/// </summary>
	[Fact]
	public void EnemyHeliStrafesUntilGameOver()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		GameObject heli = At("EnemyHeli", 0, 0), gunfire = Make("Gunfire");
		heli.AddComponent<AudioSource>().enabled = false;
		gunfire.AddComponent<AudioSource>().enabled = false;
		hoMove m = Mover(heli, 5, At("H0", 0, 5));
		m.enabled = false;
		EnemyHeliAI ai = heli.AddComponent<EnemyHeliAI>();
		ai.pathcon1 = ai.pathcon2 = m.pathContainer;
		ai.target1 = At("Strafe1", 0, 5); ai.target2 = At("Strafe2", 50, 50);
		ai.fireEffect1 = Hidden("Fx1"); ai.fireEffect2 = Hidden("Fx2"); ai.fireEffect3 = Hidden("Fx3");
		ai.healthDecreaser = Hidden("HealthDecreaser"); ai.fireSound = gunfire;
		Engine.Run(1);
		Assert.Equal(Vector3.zero, heli.transform.position);
		FPSInputController.firstFire = true;
		Engine.Run(0.5f);
		Assert.True(m.enabled && heli.GetComponent<AudioSource>().enabled);
		Assert.False(ai.healthDecreaser.activeSelf);
		Engine.Run(1);
		Assert.True(ai.fireEffect1.activeSelf && ai.fireEffect3.activeSelf && ai.healthDecreaser.activeSelf && gunfire.GetComponent<AudioSource>().enabled);
		GameController.isGameOver = true;
		Engine.Step();
		Assert.False(ai.healthDecreaser.activeSelf || gunfire.GetComponent<AudioSource>().enabled);
	}

	/// <summary>
	/// The helicopter waits until skipClicked. It then shows its dust effect with AnimValue 0, sets
	/// AnimValue 3 while the soldier is still hidden, and finally shows the soldier and disables
	/// its own AI.
	/// </summary>
	[Fact]
	public void Level9HeliLandsAfterSkip()
	{
		GameObject heli = At("Heli", 0, 0), land = At("Landing", 0, 20);
		Level9HelicopterAI ai = heli.AddComponent<Level9HelicopterAI>();
		Animator anim = heli.AddComponent<Animator>();
		ai.landingPoint = land.transform; ai.speed = 4;
		ai.ActiveMyEffect = Hidden("Dust"); ai.myEnemy = Hidden("Soldier");
		Engine.Run(2);
		Assert.Equal(Vector3.zero, heli.transform.position);
		BinocAnimSkipBtn.skipClicked = true;
		Engine.Run(2.5f);
		Assert.True(ai.ActiveMyEffect.activeSelf && anim.GetInteger("AnimValue") == 0);
		Engine.Run(1.5f);
		Assert.True(anim.GetInteger("AnimValue") == 3 && !ai.myEnemy.activeSelf);
		Engine.Run(3);
		Assert.True(ai.myEnemy.activeSelf && !ai.enabled);
	}

	/// <summary>
	/// No rocket exists 7.9 s after the first shot. By 9.9 s there is exactly one if the tanker
	/// exists: dust is shown, the turret has turned toward the tanker at x = 20 (yaw 80 to 90), and
	/// the rocket speed is 120. There is none if the tanker was destroyed.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TankFiresOnceWhileTankerLasts(bool tankerAlive)
	{
		GameObject tank = At("Tank", 0, 0), tanker = At("OilTanker", 20, 0);
		Level10TankAI ai = tank.AddComponent<Level10TankAI>();
		ai.turret = At("Turret", 0, 0, tank); ai.rocketFirePos = At("FirePos", 0, 0, ai.turret);
		ai.target = ai.OilTanker = tanker;
		ai.rocketPrefab = Prefab("TankRocket"); ai.DustEffect = Hidden("Dust");
		if (!tankerAlive) Object.Destroy(tanker);
		Engine.Run(1);
		FPSInputController.firstFire = true;
		Engine.Run(7.9f);
		Assert.Null(GameObject.Find("TankRocket"));
		Engine.Run(2);
		Assert.Equal(tankerAlive, ai.DustEffect.activeSelf);
		// Counting every scene object, unlike Find, would also catch a second rocket.
		Assert.Equal(tankerAlive ? 1 : 0, Engine.SceneObjects().Count(o => o.name == "TankRocket"));
		if (tankerAlive)
		{
			Assert.InRange(ai.turret.transform.eulerAngles.y, 80, 90);
			Assert.Equal(120, GameObject.Find("TankRocket").GetComponent<Rigidbody>().velocity.magnitude, 1);
		}
	}

	/// <summary>
	/// The player is due east, so the turret settles at yaw 90. No rocket exists at 2 s. By 3.1 s
	/// one has spawned and moves 15 units along x in 0.5 s, 30 units per second, and still only one
	/// exists.
	/// </summary>
	[Fact]
	public void TurretAimsAndRocketHomesIn()
	{
		GameObject player = At("Player", 30, 0), tank = At("Tank", 0, 0);
		TankTurretRotator t = tank.AddComponent<TankTurretRotator>();
		t.myTurret = At("Turret", 0, 0, tank); t.tempPointer = At("Pointer", 0, 0, tank);
		t.rocketInsPoint = t.myTurret.transform;
		GameObject rocket = Make("Rocket");
		rocket.AddComponent<RocketPropeller>();
		t.rocketPrefab = Engine.MakePrefab(rocket);
		Engine.Run(2);
		Assert.Equal(90, t.myTurret.transform.eulerAngles.y, 0);
		Assert.Null(GameObject.Find("Rocket"));
		Engine.Run(1.1f);
		Transform r = GameObject.Find("Rocket").transform;
		float x = r.position.x;
		Engine.Run(0.5f);
		Assert.Equal(15, r.position.x - x, 0);
		Assert.Single(Engine.SceneObjects(), o => o.name == "Rocket");
	}

	/// <summary>
	/// LevelLoadNow starts at 5 and must end at level + 1, which is 4 for Level3 and 6 for
	/// MiddleEastScene, so it is assigned rather than incremented. The inactive Bystander with the
	/// same tag does not hold back completion once the only active enemy is destroyed.
	/// </summary>
	[Theory]
	[InlineData("Level3", 3)]
	[InlineData("MiddleEastScene", 5)]
	public void AllEnemiesDeadCompletes(string scene, int level)
	{
		Application.loadedLevelName = scene;
		PlayerPrefs.SetInt("LevelLoadNow", 5);
		GameObject enemy = Make("Enemy", null, "EnemyRoot");
		Make("Bystander", null, "EnemyRoot").SetActive(false);
		Engine.Run(1);
		FPSInputController.firstFire = true;
		Engine.Run(1);
		Assert.False(gc.missionCompleteScreen.activeSelf);
		Object.Destroy(enemy);
		Engine.Step(2);
		Assert.True(GameController.isMissionComplete && gc.missionCompleteScreen.activeSelf);
		Assert.False(gc.missionFailedScreen.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("level" + level + "Clear"));
		Assert.Equal("Cleared", PlayerPrefs.GetString("level" + level + "Status"));
		Assert.Equal("Current", PlayerPrefs.GetString("level" + (level + 1) + "Status"));
		Assert.Equal(level + 1, PlayerPrefs.GetInt("LevelLoadNow"));
	}

	/// <summary>
	/// Pause sets timeScale to 0 and shows the pause screen, and resume restores 1. An empty health
	/// bar then ends the game on the next frame with PlayerHealth 0.
	/// </summary>
	[Fact]
	public void PauseResumeAndNoHealthFails()
	{
		Engine.Run(1);
		gc.PauseGame();
		Assert.True(GameController.isPause && Time.timeScale == 0 && gc.pauseScreen.activeSelf);
		gc.ResumeGame();
		Assert.True(!GameController.isPause && Time.timeScale == 1 && !gc.pauseScreen.activeSelf);
		GameObject.Find("HealthBar").GetComponent<Image>().fillAmount = 0;
		Engine.Step();
		Assert.True(GameController.isGameOver && gc.missionFailedScreen.activeSelf && GameController.PlayerHealth == 0);
	}
}
