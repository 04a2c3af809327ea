// Level1..Level9: one builder; each level adds its objective script (a hostage in Level7, none in Level3).
using UnityEngine;
using UnityEngine.UI;
using static Make;

/// <summary>
/// Builds every sniper level through Level(n). Level first fills the shared statics (HUD, waypoint
/// root, prefabs, health handler, failed-reason panel), then calls helpers that read them, so those
/// statics must be set before any helper runs. Every level gets the same player, two soldiers, a
/// moving truck and an explosive barrel. n selects the objective name from targets, adds the
/// objective script found by the class name "Level{n}ObjectiveAI", adds a helicopter in levels 6
/// and 9, and adds a hostage in level 7.
/// </summary>
static class SniperScenes {

	/// <summary>
	/// These clips are made once and shared by all levels and enemies. hit lasts 0.5 s without
	/// looping; the others use 1 s and loop.
	/// </summary>
	static readonly AnimationClip walk = Clip ("Walk"), run = Clip ("Run"), fire = Clip ("StandingFireLoop"), idle = Clip ("Idle"),
		hit = Clip ("HitFromFront", 0.5f, false), sit = Clip ("SittingLookingAround"), hide = Clip ("Hiding");
	/// <summary>
	/// The four clips go both to the dead body's Animation and to RandomDeathAnims.
	/// </summary>
	static readonly AnimationClip[] deaths = { Clip ("Death0", 1f, false), Clip ("Death1", 1f, false), Clip ("Death2", 1f, false), Clip ("Death3", 1f, false) };
	// Each level's objective target, by the names the enemy label knows.
	static readonly string[] targets = { "High Priority", "Agent S", null, "Agent X", "Commander", "Commander", null, "Terrorist Leader", "Secret Agent" };

	// What the parts of the level being built share.
	static GameObject hud, points, healthHandler, deadBody, bullet, flash, failedReason;

	public static void Level (int n) {
		hud = Go ("HUD");
		points = Go ("Waypoints");
		deadBody = Go ("DeadBody");
		Anim (deadBody, deaths);
		deadBody.AddComponent<RandomDeathAnims> ().deathAnims = deaths;
		// Prefab is called after the animation and script are added, so the template already
		// carries them.
		Prefab (deadBody);
		bullet = Go ("EnemyBullet");
		bullet.AddComponent<Rigidbody> ();
		Prefab (bullet);
		flash = Prefab (Go ("MuzzleFlash"));

		GameController gc = Add<GameController> ("GameController");
		gc.missionFailedScreen = Panel ("MissionFailed", hud, "Mission failed");
		gc.missionCompleteScreen = Panel ("MissionComplete", hud, "Mission complete");
		gc.pauseScreen = Panel ("Paused", hud, "Paused");
		Btn ("ResumeBtn", gc.pauseScreen, gc.ResumeGame);
		Btn ("PauseBtn", hud, gc.PauseGame);
		failedReason = Panel ("FailedReason", hud, "");
		Add<OnStartInitializations> ("OnStartInitializations");

		// The sniper on a hill, looking down the valley (+z); the camera and guns ride with him.
		GameObject player = At (Go ("Player", null, "Player"), 0, 10, 0);
		player.AddComponent<FPSInputController> ();
		GunHanddle handle = player.AddComponent<GunHanddle> ();
		movment walker = player.AddComponent<movment> ();
		walker.Ltarget = At (Go ("LeftSpot", points), -4, 10, 0);
		walker.Ctarget = At (Go ("CentreSpot", points), 0, 10, 0);
		walker.Rtarget = At (Go ("RightSpot", points), 4, 10, 0);
		Add<AudioSource> ("PlayerMovementSound");
		// The MainCamera tag lets Camera.main find it, which Program's aim command relies on.
		GameObject cam = Go ("FPSmain", player, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<ShakeScreen> ();
		EnemyTagging tagging = cam.AddComponent<EnemyTagging> ();
		tagging.enemyTaggerGO = Off ("EnemyTag", hud);
		tagging.enemyTaggedName = Txt ("EnemyName", tagging.enemyTaggerGO);
		// One gun per store gun; GunActivator shows the equipped one.
		GameObject guns = Go ("Guns", cam);
		GameObject[] all = new GameObject[3];
		// Three hidden guns, Gun0 to Gun2, each tagged "gun", with its Gun script disabled and a
		// Bullet child.
		for (int i = 0; i < all.Length; i++) {
			all[i] = Off ("Gun" + i, guns);
			all[i].tag = "gun";
			Gun gun = all[i].AddComponent<Gun> ();
			gun.enabled = false;
			gun.bullet = Add<AS_Bullet> ("Bullet", all[i]);
		}
		guns.AddComponent<GunActivator> ().allGuns = all;
		guns.AddComponent<FirstFireHitIssueResolver> ().AllGuns = all;

		// The HUD that ImpFunctions finds by name.
		Slider zoom = Add<Slider> ("Slider", hud);
		// With wholeNumbers set, the zoom slider takes whole steps up to 12.
		zoom.maxValue = 12;
		zoom.wholeNumbers = true;
		Txt ("ZoomValueText", hud);
		Image health = Img ("HealthBar", hud);
		Txt ("HealthText", hud);
		Image armour = Img ("ArmourBar", hud);
		Text armourText = Txt ("ArmourText", hud);
		walker.leftArrow = Go ("LeftArrow", hud);
		walker.leftGlow = Go ("LeftGlow", hud);
		walker.RightArrow = Go ("RightArrow", hud);
		walker.RightGlow = Go ("RightGlow", hud);
		ImpFunctions imp = Add<ImpFunctions> ("ImpFunctions");
		imp.armourHealthText = armourText.gameObject;
		// The value is ignored; each change only calls sliderMoved.
		zoom.onValueChanged.AddListener (v => imp.sliderMoved ());
		Btn ("FireBtn", hud, handle.Fire);

		// Switched on by the enemies: each time it comes on, the player takes a hit.
		healthHandler = Off ("HealthHandler");
		healthHandler.AddComponent<AudioSource> ();
		HealthHandler h = healthHandler.AddComponent<HealthHandler> ();
		h.bloodTextureGO = Img ("Blood", hud).gameObject;
		h.bloodTextureGO.SetActive (false);
		h.healthBarWidth = health.rectTransform;
		h.ArmourBarWidth = armour.rectTransform;
		h.armourHealthText = armourText;
		h.increaseHealthBtn = Animated (Go ("HealthKitBtn", hud));
		h.lowHealthSound = Add<AudioSource> ("LowHealthSound").gameObject;
		h.iNeedMedicSound = Add<AudioSource> ("MedicSound").gameObject;
		h.vestGetHit = Sound ("VestHit");
		h.playerGetHit = Sound ("PlayerHit");
		// The dog is placed far down the valley, at z = 200.
		h.dogGO = At (Go ("Dog"), 0, 0, 200);
		h.player = player;

		// The briefing, typed in three parts.
		GameObject brief = Go ("Briefing", hud);
		TyperEffectLevel3 typer = brief.AddComponent<TyperEffectLevel3> ();
		// Only the first line depends on n, for example "Mission 4.".
		typer.message1 = "Mission " + n + ".";
		typer.message2 = "Hostiles in the valley.";
		typer.message3 = "Take them all out.";
		typer.letterPause = 0.05f;
		typer.AllText = Txt ("BriefingText", brief);
		typer.canvas = brief;
		typer.TypingSoundGO = Go ("TypingSound", brief);
		typer.MusicBGBinocularAnim = Off ("BriefingMusic", brief);
		typer.BGEnvSoundGO = Go ("EnvironmentSound");
		typer.voicePrompts = new[] { Off ("Voice1", brief), Off ("Voice2", brief), Off ("Voice3", brief) };
		BinocAnimSkipBtn skip = brief.AddComponent<BinocAnimSkipBtn> ();
		Btn ("SkipBtn", brief, skip.SkipClicked);

		// Soldiers stand at (-6, 40) and (6, 45); only the second is static. The truck starts at
		// (-30, 70).
		Soldier ("Terrorist", -6, 40, false);
		Soldier ("Low Priority", 6, 45, true);
		Vehicle ("Truck", "HoMover", -30, 70, true);
		GameObject car = null;
		// Valid only for n from 1 to 9, since targets has nine entries.
		if (targets[n - 1] != null) {
			car = Objective (n, targets[n - 1]);
		}
		if (n == 7) {
			Hostage ();
		}

		// The barrel at (-9, 42) is about 3.6 units from the Terrorist at (-6, 40), which is
		// inside ExplosionRange 8. Low Priority at (6, 45) is about 15.3 units away.
		GameObject barrel = At (Go ("Barrel"), -9, 0.5f, 42);
		barrel.AddComponent<SphereCollider> ();
		ObjectHit b = barrel.AddComponent<ObjectHit> ();
		b.explosion = Prefab (Go ("Explosion"));
		b.EnemiesInRange = new GameObject[5];
		b.ExplosionRange = 8;
		b.EnemyRagdoll = deadBody;
		b.burninatingGO = new GameObject[0];
		b.ExplosionsSounds = new[] { Sound ("Explosion") };
		// car is null in levels without an objective.
		b.vehicleIfAny = car;
	}

	/// <summary>
	/// Points always lie at y = 0, under the waypoint root unless another parent is given.
	/// </summary>
	static GameObject Point (string name, float x, float z, GameObject parent = null) {
		return At (Go (name, parent ?? points), x, 0, z);
	}

	// An EnemyRoot with a head and a body collider, each passing hits to the Hit_Body on the root.
	static GameObject Enemy (string name, float x, float z) {
		GameObject e = At (Go (name, null, "EnemyRoot"), x, 0, z);
		e.AddComponent<NavMeshAgent> ();
		e.AddComponent<AudioSource> ();
		e.AddComponent<Status> ();
		Anim (e, walk, run, fire, idle, hit, sit);
		Hit_Body body = e.AddComponent<Hit_Body> ();
		body.deadBodyPrefab = deadBody;
		body.VPs = new[] { Sound ("TargetDown") };
		// The head sphere sits at height 1.7 with radius 0.25 and the body at 1 with radius 0.45;
		// each part has its own Hit_Body.
		Part (e, "Head", "EnemyHead", 1.7f, 0.25f);
		Part (e, "Body", "Enemy", 1f, 0.45f);
		return e;
	}

	static void Part (GameObject e, string name, string tag, float y, float radius) {
		GameObject p = At (Go (name, e, tag), 0, y, 0);
		p.AddComponent<SphereCollider> ().radius = radius;
		p.AddComponent<Hit_Body> ();
	}

	// A soldier who patrols two points (or stands) and, after the first shot, fires from his fire position.
	static EnemypetrolAI Soldier (string name, float x, float z, bool isStatic) {
		GameObject e = Enemy (name, x, z);
		EnemypetrolAI ai = e.AddComponent<EnemypetrolAI> ();
		ai.isStaticEnemy = isStatic;
		ai.isLinearPathPatrol = true;
		// Patrol points sit 5 units either side on x. For example, the Terrorist at (-6, 40) gets
		// (-1, 40) and (-11, 40), and his fire spot is (-6, 34).
		ai.AllDestinations = new[] { Point (name + " 1", x + 5, z).transform, Point (name + " 2", x - 5, z).transform };
		// Delays range from 2 to 4.
		ai.patrolPointLeastDelay = 2;
		ai.patrolPointMostDelay = 4;
		ai.StaticAnimations = new[] { idle };
		ai.walkAnim = walk;
		ai.runAnim = run;
		ai.fireAnim = fire;
		ai.SittingLookingAround = sit;
		ai.firePos = Point (name + " fire", x, z - 6);
		// Every soldier receives the same shared health handler.
		ai.healthDecreaserGO = healthHandler;
		ai.fireSound = Sound ("EnemyShot");
		FiringScript f = e.AddComponent<FiringScript> ();
		// The muzzle child must be named "Muzzle", because Hostage finds the captor's muzzle by
		// that name.
		f.bulletFiredPos = At (Go ("Muzzle", e), 0, 1.4f, 0.5f).transform;
		f.BulletPrefab = bullet;
		f.FireEffectPrefab = flash;
		f.fireSounds = new[] { ai.fireSound };
		return ai;
	}

	// A vehicle on a two-point path.
	static GameObject Vehicle (string name, string tag, float x, float z, bool moving) {
		// The truck is tagged HoMover; the escape car is created with no tag.
		GameObject v = At (Go (name, null, tag), x, 0, z);
		hoMove mover = v.AddComponent<hoMove> ();
		mover.enabled = moving;
		mover.speed = 3;
		GameObject path = Go (name + " path", points);
		// The path points lie 20 and 60 units further along x. For example, the truck at (-30, 70)
		// gets (-10, 70) and (30, 70).
		Point ("1", x + 20, z, path);
		Point ("2", x + 60, z, path);
		mover.pathContainer = path.AddComponent<PathManager> ();
		return v;
	}

	// The target who runs for a vehicle (or helicopter) after the first shot; returns the vehicle.
	static GameObject Objective (int n, string name) {
		GameObject e = Enemy (name, 0, 55);
		// The script type is looked up by name in the assembly that holds Gun, for example
		// Level5ObjectiveAI. Set skips fields a type does not declare, so one list of settings
		// serves every objective class.
		Component ai = e.AddComponent (typeof (Gun).Assembly.GetType ("Level" + n + "ObjectiveAI"));
		Set (ai, "patrolspeed", 1f);
		Set (ai, "runningSpeed", 3f);
		Set (ai, "stopDistance", 1f);
		Set (ai, "walkAnim", walk);
		Set (ai, "runAnim", run);
		Set (ai, "StaticAnimations", new[] { idle });
		Set (ai, "patrolPoints", new[] { Point (name + " 1", 3, 55), Point (name + " 2", -3, 75) });
		Set (ai, "runningPoints", new[] { Point (name + " run 1", 0, 85), Point (name + " run 2", 30, 110) });
		Set (ai, "CanvasFailedReason", failedReason);
		Set (ai, "objectiveFailReasonText", failedReason.GetComponent<Text> ());
		// The escape car is placed at (30, 112) with its mover disabled, and its reference is
		// handed to the objective.
		GameObject car = Vehicle ("EscapeCar", null, 30, 112, false);
		Set (ai, "vehicle", car);
		if (n == 6 || n == 9) {
			GameObject heli = At (Go ("Helicopter"), 30, 0, 115);
			Animator rotor = heli.AddComponent<Animator> ();
			GameObject up = Point ("up", 30, 115), away = Point ("away", 30, 400);
			// The up point is raised by 20, so the helicopter first climbs to (30, 20, 115) and
			// then heads toward z = 400.
			up.transform.position += Vector3.up * 20;
			Behaviour fly;
			// The two helicopter scripts take different field types: level 6 takes GameObjects and
			// an animator, level 9 takes transforms and a speed.
			if (n == 6) {
				level6HelicopterAI h = heli.AddComponent<level6HelicopterAI> ();
				h.FlyingPoints = new[] { up, away };
				h.myAnimator = rotor;
				fly = h;
			} else {
				Level9HelicopterFlyingAI h = heli.AddComponent<Level9HelicopterFlyingAI> ();
				h.flyingPoints = new[] { up.transform, away.transform };
				h.speed = 5;
				fly = h;
			}
			// Whichever helicopter script was added starts disabled.
			fly.enabled = false;
			Set (ai, "Heli", heli);
		}
		return car;
	}

	// Level7: a hostage whose captor shoots him two seconds after the first shot, unless the captor is dead.
	static void Hostage () {
		// The captor is a static soldier at (2, 50) whose patrol AI starts disabled.
		EnemypetrolAI captor = Soldier ("Commander", 2, 50, true);
		captor.enabled = false;
		GameObject hostage = At (Go ("Hostage"), 3, 0, 50);
		Anim (hostage, idle, hide);
		Level7HostageAI ai = hostage.AddComponent<Level7HostageAI> ();
		ai.hostageAnim = idle;
		ai.hostageHidingAnim = hide;
		ai.myEnemy = captor.gameObject;
		ai.muzzleFlashOfEnemy = flash;
		// This depends on Soldier having made the child named "Muzzle".
		ai.flashPos = captor.transform.Find ("Muzzle").gameObject;
		ai.myRagdoll = deadBody;
		// The blood objects and the fail scenario all start as hidden roots.
		ai.bloodProjector = Off ("BloodProjector");
		ai.myBlood = Off ("HostageBlood");
		ai.Level7HostageMissionFailScenario = Off ("HostageDied");
		Level7HostageMissionFailed failed = ai.Level7HostageMissionFailScenario.AddComponent<Level7HostageMissionFailed> ();
		failed.CanvasFailedReason = failedReason;
		failed.objectiveFailReasonText = failedReason.GetComponent<Text> ();
	}
}
