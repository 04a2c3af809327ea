/*
 * Scenario tests for enemy and actor AI components, built on a shared base class that resets
 * static game flags and assembles actors, patrol setups and a game controller. Each test places
 * objects by x/z coordinates and configures one or more AI components. It then advances the clock
 * with Engine.Run or Engine.Step and asserts on positions, playing clips, enabled flags and the
 * sound records the engine logs. Several tests check behaviour before the player's first shot,
 * then set FPSInputController.firstFire and check the reaction.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level scenes: statics reset; actors with an agent, the clips the AI scripts name, and a sound source.</summary>
public abstract class LevelTest : EngineTest
{
	/// <summary>
	/// xUnit builds a fresh instance for each test, but these flags are static and outlive it.
	/// Without this reset a test would start with whatever the previous one left, for example a
	/// firstFire already set that skips every pre-shot phase.
	/// </summary>
	protected LevelTest()
	{
		FPSInputController.firstFire = false;
		GameController.isGameOver = GameController.isMissionFailedUnKilled = GameController.isMissionComplete = GameController.isPause = false;
		BinocAnimSkipBtn.skipClicked = false;
	}

	protected static AnimationClip Clip(string name) { return new AnimationClip(name, 1f, true); }
	/// <summary>
	/// The optional parent lets a waypoint sit under a path container, as the dog test does for
	/// AttackEnd. The optional y lifts it off the ground plane.
	/// </summary>
	protected static GameObject At(string name, float x, float z, GameObject parent = null, float y = 0)
	{
		GameObject go = Make(name, parent);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}
	/// <summary>
	/// Created and then deactivated, so a test can detect a component turning it on by reading
	/// activeSelf.
	/// </summary>
	protected static GameObject Hidden(string name) { GameObject go = Make(name); go.SetActive(false); return go; }
	/// <summary>
	/// Tests pass Untagged for cars, hostages and replacement soldiers so that those stay out of
	/// the EnemyRoot set the crowd and completion tests rely on.
	/// </summary>
	protected static GameObject Actor(string name, float x, float z, string tag = "EnemyRoot")
	{
		GameObject go = At(name, x, z);
		go.tag = tag;
		// Every actor gets an agent and a sound source even when its script needs only one; the
		// dog test adjusts both after creation.
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<AudioSource>();
		// Clips are registered by name here so that Playing can query any of these names. A test
		// that needs another clip, such as HitFromFront, adds it itself.
		go.AddComponent<Animation>().clips = new[] { "idle", "walk", "run", "fire", "sit", "attack", "bark" }.Select(Clip).ToArray();
		return go;
	}
	protected static bool Playing(GameObject go, string clip) { return go.GetComponent<Animation>().IsPlaying(clip); }
	/// <summary>
	/// Counts engine log entries of the form "Sound " plus the clip name, so the result is the
	/// number of times that clip was played.
	/// </summary>
	protected static int Sounds(string clip) { return Engine.Records.Count(r => r == "Sound " + clip); }
	/// <summary>
	/// Distance is measured in 3D, so a y offset counts against d as well as x and z.
	/// </summary>
	protected static void Near(GameObject a, GameObject b, float d) { Assert.InRange(Vector3.Distance(a.transform.position, b.transform.position), 0, d); }
	/// <summary>
	/// Gives the yaw the first object needs to face the second. For example, from the origin to a
	/// player at (0,0,-30) this is 180 degrees, and to (30,0,0) it is 90.
	/// </summary>
	protected static float YawTo(GameObject a, GameObject b) { return Quaternion.LookRotation(b.transform.position - a.transform.position).eulerAngles.y; }
	/// <summary>
	/// The Rigidbody lets tests read the velocity of spawned copies found by name, such as Bullet
	/// or TankRocket.
	/// </summary>
	protected static GameObject Prefab(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<Rigidbody>();
		return Engine.MakePrefab(go);
	}
	/// <summary>
	/// Adds a FiringScript next to the patrol AI; tests read its enabled flag to tell whether the
	/// enemy is shooting.
	/// </summary>
	protected static EnemypetrolAI Patrol(GameObject go, params GameObject[] points)
	{
		EnemypetrolAI ai = go.AddComponent<EnemypetrolAI>();
		// Passing the actor itself as the only point gives it a destination equal to where it
		// stands. Several tests use this for enemies that should not wander.
		ai.AllDestinations = points.Select(p => p.transform).ToArray();
		ai.StaticAnimations = new[] { Clip("idle") };
		ai.walkAnim = Clip("walk"); ai.runAnim = Clip("run"); ai.fireAnim = Clip("fire"); ai.SittingLookingAround = Clip("sit");
		ai.patrolPointDist = 1;
		// The fire position defaults to the actor's own spot; the first test overrides it with a
		// point nearer the player.
		ai.firePos = At("FirePos", go.transform.position.x, go.transform.position.z);
		// Equal least and most delays leave no range, so the pause at each point is a fixed 1 s
		// that the timing assertions rely on.
		ai.patrolPointLeastDelay = ai.patrolPointMostDelay = 1;
		ai.fireSound = new AudioClip("enemyShot", 1.2f);
		FiringScript fs = go.AddComponent<FiringScript>();
		fs.bulletFiredPos = Make("Muzzle", go).transform;
		fs.BulletPrefab = Prefab("Bullet");
		fs.FireEffectPrefab = Prefab("Flash");
		fs.fireSounds = new[] { new AudioClip("bullet", 1f) };
		return ai;
	}
	/// <summary>
	/// Pause-test failure is triggered by emptying this HealthBar image's fillAmount. The three
	/// screens start hidden so that their activeSelf shows which outcome the controller chose.
	/// </summary>
	protected static GameController Controller()
	{
		Add<Image>("HealthBar");
		GameController gc = Add<GameController>("GameController");
		gc.missionFailedScreen = Hidden("FailedScreen");
		gc.missionCompleteScreen = Hidden("CompleteScreen");
		gc.pauseScreen = Hidden("PauseScreen");
		return gc;
	}
}

public class Job11_EnemyBehaviour : LevelTest
{
	/// <summary>
	/// Shared by Linear and the switcher test: it sets the attack points, the single attack clip
	/// and the shot sound counted as mobileShot.
	/// </summary>
	static void Attack(MobileAttackEnemyAI ai, params GameObject[] points)
	{
		ai.attackPoints = points;
		ai.AttackAnimations = new[] { Clip("attack") };
		ai.runAnim = Clip("run");
		ai.fireSound = new AudioClip("mobileShot", 1);
	}
	/// <summary>
	/// delay sets both bounds of the wait at each attack point. A 9 s wait in the hit test is long
	/// enough that only the hit reaction can explain the attacker moving on.
	/// </summary>
	static MobileAttackEnemyAI Linear(GameObject m, int delay, params GameObject[] points)
	{
		MobileAttackEnemyAI ai = m.AddComponent<MobileAttackEnemyAI>();
		Attack(ai, points);
		ai.isLinearPathFollow = true;
		ai.patrolspeed = 3; ai.patrolPointDist = 1;
		ai.AttackPointLeastDelay = ai.AttackPointMostDelay = delay;
		return ai;
	}

	/// <summary>
	/// The soldier walks 10 units east to the waypoint and idles without firing. After the first
	/// shot it runs to a fire position 10 units toward the player, turns to face the player and
	/// fires bullets moving in -z, since the player is at z = -30.
	/// </summary>
	[Fact]
	public void PatrolsThenRunsToFirePosAndFires()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		GameObject player = At("Player", 0, -30), soldier = Actor("Soldier", 0, 0), wp = At("Waypoint", 10, 0);
		EnemypetrolAI ai = Patrol(soldier, wp);
		// Overrides the default fire position so that the run after the first shot covers a
		// visible distance.
		ai.firePos = At("FirePos", 0, -10);
		Engine.Run(1);
		Assert.True(soldier.transform.position.x > 1 && Playing(soldier, "walk"));
		Engine.Run(6);
		Near(soldier, wp, 1);
		Assert.True(Playing(soldier, "idle") && !soldier.GetComponent<FiringScript>().enabled);

		FPSInputController.firstFire = true;
		Engine.Run(1.5f);
		Assert.True(Playing(soldier, "run"));
		Engine.Run(6);
		Near(soldier, ai.firePos, 1);
		// Compared in whole degrees: the soldier must face the player from where it stopped.
		Assert.Equal(YawTo(soldier, player), soldier.transform.eulerAngles.y, 0);
		Assert.True(Playing(soldier, "fire") && soldier.GetComponent<FiringScript>().enabled);
		Assert.True(Sounds("enemyShot") >= 1 && Sounds("bullet") >= 1);
		Assert.True(GameObject.Find("Bullet").GetComponent<Rigidbody>().velocity.z < -29);
	}

	/// <summary>
	/// A static enemy stays at the origin and holds fire until the first shot, then fires facing
	/// the player at yaw 180. Its health-decreaser object turns on slightly later, and switching
	/// SoundOn off stops further shot sounds.
	/// </summary>
	[Fact]
	public void StaticEnemyFiresInPlacePacedSound()
	{
		Engine.Load("Level8", () => { });
		PlayerPrefs.SetString("SoundOn", "True");
		At("Player", 0, -30);
		GameObject sniper = Actor("Sniper", 0, 0);
		EnemypetrolAI ai = Patrol(sniper);
		ai.isStaticEnemy = true; ai.healthDecreaserGO = Hidden("HealthDecreaser");
		Engine.Run(2);
		Assert.False(sniper.GetComponent<FiringScript>().enabled);

		FPSInputController.firstFire = true;
		Engine.Run(5.6f);
		// At 5.6 s after the shot the decreaser is still off, and by 5.9 s it is on; the test pins
		// its activation inside that window.
		Assert.False(ai.healthDecreaserGO.activeSelf);
		Assert.True(Playing(sniper, "fire") && sniper.GetComponent<FiringScript>().enabled);
		Assert.Equal(Vector3.zero, sniper.transform.position);
		Assert.Equal(180, sniper.transform.eulerAngles.y, 0);
		// An exact count of three over 5.6 s shows the shots are paced, not played every frame.
		Assert.Equal(3, Sounds("enemyShot"));
		// Only the bullet's speed is checked, 40 within two decimals, not its direction.
		Assert.Equal(40, GameObject.Find("Bullet").GetComponent<Rigidbody>().velocity.magnitude, 2);
		Engine.Run(0.3f);
		Assert.True(ai.healthDecreaserGO.activeSelf);
		PlayerPrefs.SetString("SoundOn", "False");
		Engine.Run(3);
		// The count stays at 3 after SoundOn becomes False, although firing continues.
		Assert.Equal(3, Sounds("enemyShot"));
	}

	/// <summary>
	/// A at (4,0) is about 1.3 s away at speed 3, so the guard is idle there at 1.6 s. B is 6 units
	/// further (2 s) plus the fixed 1 s wait, so it arrives within the next 3.5 s. After that the
	/// linear patrol leaves the guard exactly where it stopped for 5 s.
	/// </summary>
	[Fact]
	public void LinearPatrolWaitsInOrderStaysAtLast()
	{
		GameObject guard = Actor("Guard", 0, 0), a = At("A", 4, 0), b = At("B", 4, 6);
		EnemypetrolAI ai = Patrol(guard, a, b);
		ai.isLinearPathPatrol = true; ai.patrolspeed = 3;
		Engine.Run(1.6f);
		Near(guard, a, 1);
		Assert.True(Playing(guard, "idle"));
		Engine.Run(3.5f);
		Near(guard, b, 1);
		Vector3 last = guard.transform.position;
		Engine.Run(5);
		Assert.Equal(last, guard.transform.position);
		Assert.True(Playing(guard, "idle"));
	}

	/// <summary>
	/// The mobile attacker starts by itself, and firstFire is true after 1 s without the test
	/// setting it. P1 is 6 units away at speed 3, about 2 s; the attacker attacks there facing the
	/// player with one mobileShot, then after the 2 s wait moves to P2 and shoots again. Once
	/// isGameOver is set it stays at P2.
	/// </summary>
	[Fact]
	public void MobileAttackerAttacksAtEachPoint()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		GameObject player = At("Player", 0, -30), m = Actor("Mobile", 0, 0), p1 = At("P1", 6, 0), p2 = At("P2", 6, 8);
		Linear(m, 2, p1, p2);
		Engine.Run(1);
		Assert.True(FPSInputController.firstFire && Playing(m, "run"));
		Engine.Run(2);
		Near(m, p1, 1);
		Assert.True(Playing(m, "attack"));
		Assert.Equal(YawTo(m, player), m.transform.eulerAngles.y, 0);
		Assert.Equal(1, Sounds("mobileShot"));
		Engine.Run(3.5f);
		Near(m, p2, 1);
		Assert.Equal(2, Sounds("mobileShot"));
		GameController.isGameOver = true;
		Engine.Run(7);
		Near(m, p2, 1);
	}

	/// <summary>
	/// With a 9 s attack wait the attacker would stay at P1. Playing HitFromFront makes it leave
	/// for P2 within 3 s and attack there.
	/// </summary>
	[Fact]
	public void HitLinearAttackerMovesOnAndAttacksAgain()
	{
		At("Player", 0, -30);
		GameObject m = Actor("Mobile", 0, 0), p1 = At("P1", 3, 0), p2 = At("P2", 3, 6);
		Linear(m, 9, p1, p2);
		Engine.Run(2);
		Assert.True(Playing(m, "attack"));
		// The clip must be added before Play, because Actor registers only its fixed list of
		// names.
		m.GetComponent<Animation>().AddClip(Clip("HitFromFront"), "HitFromFront");
		m.GetComponent<Animation>().Play("HitFromFront");
		Engine.Run(3);
		Near(m, p2, 1);
		Assert.True(Playing(m, "attack"));
	}

	/// <summary>
	/// Three switchers sit on separate actors. Both alternates between patrol and mobile attack
	/// every 2 s once shooting starts. Leader walks to Stage and then addresses the crowd: idle,
	/// then sit, then idle, facing Crowd. Idler loops its sit clip at speed 0.1. At the first shot
	/// the leader's address components are removed and its patrol resumes at once, while the idler
	/// hands over about a second later.
	/// </summary>
	[Fact]
	public void SwitchersHandOverAtFirstShot()
	{
		At("Player", 0, -30);
		GameObject both = Actor("Both", 20, 0);
		EnemypetrolAI bothPatrol = Patrol(both, both);
		MobileAttackEnemyAI mobile = both.AddComponent<MobileAttackEnemyAI>();
		// The mobile AI starts disabled; only the switcher turns it on, and only after the first
		// shot.
		mobile.enabled = false;
		Attack(mobile, both);
		EnemyAISwitcher sw = both.AddComponent<EnemyAISwitcher>();
		sw.BothAIAlternateSwitch = true;
		sw.AIswitchMinTime = sw.AIswitchMaxTime = 2;

		GameObject leader = Actor("Leader", 0, 0), stage = At("Stage", 3, 0);
		EnemypetrolAI leaderPatrol = Patrol(leader, stage);
		leaderPatrol.patrolPointDist = 0.5f;
		LeaderAddressing talk = leader.AddComponent<LeaderAddressing>();
		talk.enabled = false;
		talk.lookDirection = At("Crowd", 0, 10);
		talk.Anims = new[] { Clip("idle"), Clip("sit") }; talk.timers = new[] { 1, 2 };
		leader.AddComponent<LeaderAddressSwitcher>().destination = stage;

		GameObject idler = Actor("Idler", -20, 0);
		EnemypetrolAI idlerPatrol = Patrol(idler, idler);
		idlerPatrol.enabled = false;
		idler.AddComponent<Level8IdleAnimations>().idleClips = new[] { Clip("sit") };

		Engine.Run(1);
		Assert.True(bothPatrol.enabled && !mobile.enabled);
		Assert.True(leaderPatrol.enabled && !talk.enabled);
		// A speed of 0.1 on the sit state shows the idle script slowed the clip rather than just
		// playing it.
		Assert.True(Playing(idler, "sit") && idler.GetComponent<Animation>()["sit"].speed == 0.1f);
		Engine.Run(1);
		Assert.True(!leaderPatrol.enabled && talk.enabled && Playing(leader, "idle"));
		Engine.Run(1);
		Assert.True(Playing(leader, "sit"));
		Assert.Equal(YawTo(leader, talk.lookDirection), leader.transform.eulerAngles.y, 0);
		Engine.Run(2);
		Assert.True(Playing(leader, "idle") && !idlerPatrol.enabled);

		FPSInputController.firstFire = true;
		Engine.Run(0.5f);
		// Both addressing components are destroyed, not merely disabled, so GetComponent returns
		// null.
		Assert.True(leaderPatrol.enabled && leader.GetComponent<LeaderAddressing>() == null && leader.GetComponent<LeaderAddressSwitcher>() == null);
		Assert.False(idlerPatrol.enabled);
		Engine.Run(1);
		Assert.True(idlerPatrol.enabled && idler.GetComponent<Level8IdleAnimations>() == null);
		Assert.True(!bothPatrol.enabled && mobile.enabled);
		Engine.Run(2);
		Assert.True(bothPatrol.enabled && !mobile.enabled);
	}

	/// <summary>
	/// The watcher does nothing for 35 s, then walks 4 units to SeePlayerPoint, looks around and
	/// plays its warning clip while firstFire is still false. By about 47.5 s it has set firstFire
	/// itself, enabled its patrol AI and removed its SpecificGameOverCondition component.
	/// </summary>
	[Fact]
	public void WatcherWarnsAfter35sThenFights()
	{
		At("Player", 0, -30);
		GameObject point = At("SeePlayerPoint", 0, 4), w = Actor("Watcher", 0, 0);
		EnemypetrolAI patrol = Patrol(w, w);
		patrol.enabled = false;
		SpecificGameOverCondition c = w.AddComponent<SpecificGameOverCondition>();
		c.casualWalk = Clip("walk"); c.lookAround = Clip("idle"); c.warning = Clip("fire");
		Engine.Run(35);
		Assert.False(patrol.enabled);
		Assert.Equal(Vector3.zero, w.transform.position);
		Engine.Run(1);
		Assert.True(Playing(w, "walk"));
		Engine.Run(2);
		Near(w, point, 0.2f);
		Assert.True(Playing(w, "idle"));
		Engine.Run(7.5f);
		Assert.True(Playing(w, "fire") && !FPSInputController.firstFire);
		Engine.Run(2);
		Assert.True(FPSInputController.firstFire && patrol.enabled && w.GetComponent<SpecificGameOverCondition>() == null);
	}

	/// <summary>
	/// The follower dog walks to Master and idles within its 0.25 stopping distance, while the
	/// guard dog, with goAfterPlayer off, stays silent. After the first shot the follower runs at
	/// speed 7 and the guard barks; woof is logged 2 times by 0.5 s and 6 by 1.1 s. The follower
	/// then enables hoMove and its AudioSource, drops DogFollowAI and ends near AttackEnd.
	/// </summary>
	[Fact]
	public void DogsFollowThenRunAndBark()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		GameObject dog = Actor("Dog", 0, 0);
		// The AudioSource starts disabled so that the test can see the dog AI turn it on.
		dog.GetComponent<NavMeshAgent>().stoppingDistance = 0.25f; dog.GetComponent<AudioSource>().enabled = false;
		hoMove attack = dog.AddComponent<hoMove>();
		// The attack mover starts disabled; AttackEnd is the only point under its path container.
		attack.enabled = false;
		attack.pathContainer = Add<PathManager>("AttackPath");
		GameObject end = At("AttackEnd", 7, 18, attack.pathContainer.gameObject);
		DogFollowAI ai = dog.AddComponent<DogFollowAI>();
		ai.target = At("Master", 0, 10); ai.attackPathStart = At("PathStart", 7, 10);
		ai.walkAnim = Clip("walk"); ai.idleAnim = Clip("idle"); ai.runAnim = Clip("run"); ai.barkAnim = Clip("bark"); ai.attakAnim = Clip("attack");
		ai.dogBark = new AudioClip("woof", 0.5f);
		GameObject guard = Actor("GuardDog", 20, 0);
		DogFollowAI g = guard.AddComponent<DogFollowAI>();
		g.goAfterPlayer = false;
		g.target = g.attackPathStart = guard;
		g.barkAnim = Clip("bark"); g.attakAnim = Clip("attack"); g.dogBark = ai.dogBark;
		Engine.Run(1);
		Assert.True(Playing(dog, "walk"));
		Engine.Run(2);
		Near(dog, ai.target, 0.25f);
		Assert.True(Playing(dog, "idle") && !Playing(guard, "bark"));
		Assert.Equal(0, Sounds("woof"));

		FPSInputController.firstFire = true;
		Engine.Run(0.5f);
		Assert.True(Playing(dog, "run") && dog.GetComponent<NavMeshAgent>().speed == 7);
		Assert.True(Playing(guard, "bark"));
		Assert.Equal(2, Sounds("woof"));
		Engine.Run(0.6f);
		Assert.Equal(6, Sounds("woof"));
		Assert.True(dog.GetComponent<hoMove>().enabled && dog.GetComponent<AudioSource>().enabled);
		Assert.NotNull(dog.GetComponent<DogFollowAI>());
		Engine.Run(1);
		Assert.Null(dog.GetComponent<DogFollowAI>());
		Engine.Run(1);
		Near(dog, end, 0.3f);
	}

	/// <summary>
	/// Seven EnemyRoot objects form the crowd. Killing crowd[0] shows Wave1 and the second
	/// activator, destroys the first activator object and enables R0's patrol, while R1 stays off
	/// because its enemy lives. Killing crowd[2] activates the hidden R2 through SetActiveTrue, but
	/// Wave2 appears only after crowd[1] also dies.
	/// </summary>
	[Fact]
	public void ActivatorsReplaceTheDead()
	{
		At("Player", 0, -30);
		GameObject[] crowd = Enumerable.Range(0, 7).Select(i => Make("Enemy" + i, null, "EnemyRoot")).ToArray();
		GameObject first = Make("First 3 Instantiater"), second = Hidden("second 3 Instantiater");
		GameObject wave1 = Hidden("Wave1"), wave2 = Hidden("Wave2");
		SoldierActivation a = first.AddComponent<SoldierActivation>();
		a.enemiesFirstActivation = new[] { wave1 }; a.nextInstantiator = second;
		second.AddComponent<SoldierActivation>().enemiesFirstActivation = new[] { wave2 };

		GameObject r0 = Actor("R0", 0, 0, "Untagged"), r1 = Actor("R1", 5, 0, "Untagged"), r2 = Hidden("R2");
		EnemypetrolAI p0 = Patrol(r0, r0), p1 = Patrol(r1, r1);
		p0.enabled = p1.enabled = false;
		NewEnemyActivator byAI = Add<NewEnemyActivator>("ByAI"), byActive = Add<NewEnemyActivator>("ByActive");
		// byActive activates its replacement object; byAI only enables the patrol AI on
		// replacements that are already active.
		byAI.activationAfterDeath = byActive.activationAfterDeath = byActive.SetActiveTrue = true;
		byAI.enemyToBeReplaced = new[] { crowd[0], crowd[1] }; byAI.replaceWithEnemy = new[] { r0, r1 };
		byActive.enemyToBeReplaced = new[] { crowd[2] }; byActive.replaceWithEnemy = new[] { r2 };
		Engine.Run(1);
		Assert.False(wave1.activeSelf || second.activeSelf || p0.enabled || p1.enabled || r2.activeSelf);

		Object.Destroy(crowd[0]);
		Engine.Step(2);
		Assert.True(wave1.activeSelf && second.activeSelf && first == null);
		Assert.True(p0.enabled && !p1.enabled);
		Object.Destroy(crowd[2]);
		Engine.Step(2);
		Assert.True(r2.activeSelf && !wave2.activeSelf);
		Object.Destroy(crowd[1]);
		Engine.Step(2);
		Assert.True(wave2.activeSelf && p1.enabled);
	}

	/// <summary>
	/// Each row forces the smoking clip's normalizedTime and checks three effects. Smoke start
	/// speed is 5 at 0.4, 0.6 and 1.2, and 0 at 0.25 and 0.87; the puff shows only at 0.4 and 0.87;
	/// the burning tip shows only at 0.25.
	/// </summary>
	[Theory]
	[InlineData(0.25f, 0f, false, true)]
	[InlineData(0.4f, 5f, true, false)]
	[InlineData(0.87f, 0f, true, false)]
	[InlineData(0.6f, 5f, false, false)]
	[InlineData(1.2f, 5f, false, false)]
	public void SmokerFollowsTheClip(float time, float smokeSpeed, bool puff, bool glow)
	{
		SmokingAI s = Actor("Smoker", 0, 0).AddComponent<SmokingAI>();
		s.playerSmoking = Clip("idle");
		s.SmokeOfCigarette = Make("Smoke"); s.PuffSmoke = Make("Puff"); s.burningObject = Make("Burning");
		ParticleSystem ps = s.SmokeOfCigarette.AddComponent<ParticleSystem>();
		// One step runs before the time is forced and one after, so the effects are read from a
		// frame that saw the forced time.
		Engine.Step();
		s.GetComponent<Animation>()["idle"].normalizedTime = time;
		Engine.Step();
		Assert.Equal(smokeSpeed, ps.startSpeed);
		Assert.Equal(puff, s.PuffSmoke.activeSelf);
		Assert.Equal(glow, s.burningObject.activeSelf);
	}

	/// <summary>
	/// The car drives toward Garage at speed 5, passing z = 4 after 1 s, and its agent stops
	/// between z = 7 and 7.2, short of the point at z = 10. A static vehicle does not move at all.
	/// </summary>
	[Fact]
	public void VehicleDrivesAndStops()
	{
		GameObject car = Actor("Car", 0, 0, "Untagged");
		VehiclesAi v = car.AddComponent<VehiclesAi>();
		v.AllDestinations = new[] { At("Garage", 0, 10).transform }; v.patrolspeed = 5;
		Engine.Run(1);
		Assert.True(car.transform.position.z > 4);
		Engine.Run(3);
		Assert.InRange(car.transform.position.z, 7f, 7.2f);
		Assert.True(car.GetComponent<NavMeshAgent>().isStopped);
		GameObject parked = Actor("Parked", 20, 0, "Untagged");
		parked.AddComponent<VehiclesAi>().isStaticEnemy = true;
		Engine.Run(1);
		Assert.Equal(new Vector3(20, 0, 0), parked.transform.position);
	}
}
