/*
 * Tests shooting. Sniper clears the static gun and game flags, then builds the camera, a Player
 * with input and gun handle, and a Rifle with a bullet. Hud adds the zoom slider, texts, arrows
 * and health bar, and wires the slider to ImpFunctions.sliderMoved. Enemy builds an EnemyRoot at
 * (0, 0, 10) with a tagged child collider and a dead-body prefab, and a kill is checked by finding
 * that body at the enemy's pose. Other tests cover hit sounds, barrel explosions, zoom, vehicles
 * stopping, gun enabling, crosshair labels and touch movement.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job09_Shooting : EngineTest
{
	/// <summary>
	/// Internal, so Job10_PlayerHealth can reuse it along with Sniper and Hud.
	/// </summary>
	internal static GameObject Off(string name) { GameObject go = Make(name); go.SetActive(false); return go; }

	// Main camera at the origin looking along +z, a Player with input and gun handle, an enabled gun.
	internal static Gun Sniper()
	{
		// These statics outlive a single test, so every build clears them first.
		Gun.gunIsZoomed = FPSInputController.firstFire = GameController.isGameOver = GameController.isMissionComplete = false;
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
		GameObject p = Make("Player", null, "Player"); p.AddComponent<FPSInputController>(); p.AddComponent<GunHanddle>();
		Gun g = Make("Rifle", null, "gun").AddComponent<Gun>();
		g.bullet = Add<AS_Bullet>("Bullet");
		return g;
	}

	// The zoom slider, texts, arrows and health bar that ImpFunctions looks up.
	internal static ImpFunctions Hud()
	{
		Sniper();
		// maxValue 12 matches the top zoom index the zoom test expects.
		Slider s = Add<Slider>("Slider"); s.maxValue = 12;
		TextObject("ZoomValueText"); TextObject("HealthText"); Add<Image>("HealthBar").fillAmount = 1;
		foreach (string n in new[] { "LeftGlow", "RightGlow", "LeftArrow", "RightArrow" }) Make(n);
		ImpFunctions imp = Add<ImpFunctions>("ImpFunctions"); imp.armourHealthText = TextObject("ArmourText").gameObject;
		// sliderMoved runs on every value change, as it would for a real slider.
		s.onValueChanged.AddListener(v => imp.sliderMoved());
		return imp;
	}

	static GameObject DeadBody()
	{
		GameObject d = Make("DeadBody");
		Animation a = d.AddComponent<Animation>();
		RandomDeathAnims r = d.AddComponent<RandomDeathAnims>();
		// There are two clips, so the kill test accepts either one playing.
		r.deathAnims = new[] { new AnimationClip("Die0", 1, false), new AnimationClip("Die1", 1, false) };
		foreach (AnimationClip c in r.deathAnims) a.AddClip(c, c.name);
		return Engine.MakePrefab(d);
	}

	// An enemy at (0,0,10), turned 45 degrees and scaled 2, whose collider has the given tag.
	static GameObject Enemy(string name, string tag)
	{
		GameObject root = Make(name, null, "EnemyRoot");
		root.AddComponent<Animation>();
		// Only the root carries the prefab; the child collider's Hit_Body has none.
		root.AddComponent<Hit_Body>().deadBodyPrefab = DeadBody();
		GameObject c = Make(name + "Collider", root, tag);
		c.AddComponent<SphereCollider>(); c.AddComponent<Hit_Body>();
		// The pose is set after the child is attached, so the collider moves and scales with the
		// root.
		root.transform.position = new Vector3(0, 0, 10); root.transform.eulerAngles = new Vector3(0, 45, 0); root.transform.localScale = Vector3.one * 2;
		return root;
	}

	static void AssertDeadBodyAtEnemyPose()
	{
		Transform body = GameObject.Find("DeadBody").transform;
		Assert.Equal(new Vector3(0, 0, 10), body.position);
		Assert.Equal(45f, body.eulerAngles.y, 3);
		Assert.Equal(Vector3.one * 2, body.localScale);
	}

	[Fact]
	public void HeadShotInLevel1KillsTheEnemyAndClearsTheLevel()
	{
		Engine.Load("Level1", () =>
		{
			GameController gc = Add<GameController>("GameController");
			gc.missionFailedScreen = Off("Failed"); gc.missionCompleteScreen = Off("Complete");
			Add<Image>("HealthBar").fillAmount = 1;
			Sniper();
			// The button fires through the player's GunHanddle.
			ButtonObject("FireBtn", () => GameObject.Find("Player").GetComponent<GunHanddle>().Fire());
			Enemy("Terrorist", "EnemyHead");
		});
		Engine.Step();
		Click("FireBtn");
		// The first shot sets firstFire immediately.
		Assert.True(FPSInputController.firstFire);
		Engine.Step();
		Assert.Null(GameObject.Find("Terrorist"));
		AssertDeadBodyAtEnemyPose();
		Animation a = GameObject.Find("DeadBody").GetComponent<Animation>();
		Assert.True(a.IsPlaying("Die0") || a.IsPlaying("Die1"));
		Engine.Step();
		// Killing the only enemy in Level1 writes level1Clear a step later and shows Complete.
		Assert.Equal("true", PlayerPrefs.GetString("level1Clear"));
		Assert.NotNull(GameObject.Find("Complete"));
	}

	[Theory]
	[InlineData("EnemySingleHit", "Terrorist", 0, 1)]
	[InlineData("ActionCamCollider", "Terrorist", 0, 1)]
	[InlineData("Dog", "Dog", 0, 1)]
	[InlineData("Enemy", "Terrorist", 4, 1)]
	[InlineData("Enemy", "Terrorist", 0, 2)]
	public void KillsAfterTheHitsItsColliderNeeds(string tag, string name, int gun, int hits)
	{
		PlayerPrefs.SetInt("GunEquipped", gun);
		Gun g = Sniper();
		Status s = Enemy(name, tag).AddComponent<Status>();
		Engine.Step();
		for (int i = 1; i < hits; i++)
		{
			g.Shoot(); g.Shoot(); Engine.Step();
			Assert.NotNull(GameObject.Find(name));
			Engine.Run(0.3f);
		}
		g.Shoot(); Engine.Step();
		Assert.Null(GameObject.Find(name));
		AssertDeadBodyAtEnemyPose();
		// Each round before the last fires two shots and the last fires one, so 2 × hits - 1 shots
		// land at 20 each. For example, hits = 2 means three shots and hp 40, and hits = 1 means
		// one shot and hp 80.
		Assert.Equal(100 - 20 * (2 * hits - 1), s.hp);
	}

	[Fact]
	public void KitHittersPlayTheHitSoundAndTheHeadTriplesDamage()
	{
		Gun g = Sniper();
		Status[] st = new Status[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject t = Make("Target" + i); t.AddComponent<SphereCollider>(); st[i] = t.AddComponent<Status>();
			AS_BulletHiter h = i == 0 ? t.AddComponent<Hit_Head>() : t.AddComponent<Hit_Normal>();
			h.HitSound = new AudioClip("thud" + i, 1);
			t.transform.position = new Vector3(5 * i, 0, 10);
		}
		Engine.Step();
		g.Shoot();
		// Moving the camera to x = 5 aims the second shot at Target1.
		Camera.main.transform.position = new Vector3(5, 0, 0);
		g.Shoot();
		// Target0 with Hit_Head loses 60, three times 20, and Target1 with Hit_Normal keeps 100.
		Assert.Equal(new[] { 40, 100 }, new[] { st[0].hp, st[1].hp });
		Assert.Equal(new[] { "Sound thud0", "Sound thud1" }, Engine.Records);
	}

	[Fact]
	public void BarrelExplosionKillsEnemiesInRangeAndStopsTheVehicle()
	{
		Gun g = Sniper();
		GameObject barrels = Make("Barrels"), b = Make("Barrel", barrels);
		b.AddComponent<SphereCollider>();
		ObjectHit o = b.AddComponent<ObjectHit>();
		o.explosion = Engine.MakePrefab(Make("Explosion")); o.EnemyRagdoll = Engine.MakePrefab(Make("Ragdoll"));
		// Near is 5 units from the barrels and inside range 20; Far is 30 away and survives.
		o.EnemiesInRange = new GameObject[2]; o.burninatingGO = new GameObject[0]; o.ExplosionRange = 20;
		GameObject near = Make("Near", null, "EnemyRoot"), far = Make("Far", null, "EnemyRoot");
		near.transform.position = new Vector3(5, 0, 10); near.transform.localScale = Vector3.one * 2;
		far.transform.position = new Vector3(0, 0, 40);
		hoMove truck = Add<hoMove>("Truck"); truck.transform.position = new Vector3(0, 0, 15);
		o.vehicleIfAny = truck.gameObject;
		barrels.transform.position = new Vector3(0, 0, 10);
		Engine.Step();
		g.Shoot(); Engine.Step();
		Assert.Null(GameObject.Find("Near") ?? GameObject.Find("Barrels"));
		Assert.True(GameObject.Find("Far") && GameObject.Find("Explosion"));
		Transform r = GameObject.Find("Ragdoll").transform;
		// The ragdoll takes Near's position and scale.
		Assert.Equal(new Vector3(5, 0, 10), r.position);
		Assert.Equal(Vector3.one * 2, r.localScale);
		Assert.Equal(0f, truck.speed);
	}

	[Fact]
	public void ZoomSliderSetsZoomTextAndScope()
	{
		// GunEquipped 4 selects the gun whose zoom steps are checked.
		PlayerPrefs.SetInt("GunEquipped", 4);
		Hud();
		Engine.Step();
		Slider s = GameObject.Find("Slider").GetComponent<Slider>();
		Text zoom = GameObject.Find("ZoomValueText").GetComponent<Text>();
		Gun g = GameObject.Find("Rifle").GetComponent<Gun>();
		// Slider 5 gives zoom 1.7x and a 10 degree field of view, 12 gives 4x, and 0 unzooms back
		// to 60.
		s.value = 5; Engine.Step(2);
		Assert.True(Gun.gunIsZoomed);
		Assert.Equal(5, g.IndexZoom);
		Assert.Equal("1.7x", zoom.text);
		Assert.Equal(10f, Camera.main.fieldOfView, 3);
		// While zoomed, the arrows and glows are hidden.
		Assert.Null(GameObject.Find("LeftArrow") ?? GameObject.Find("RightGlow"));
		s.value = 12; Engine.Step(2);
		Assert.Equal(12, g.IndexZoom);
		Assert.Equal("4x", zoom.text);
		s.value = 0; Engine.Step(2);
		Assert.False(Gun.gunIsZoomed);
		Assert.Equal(60f, Camera.main.fieldOfView);
		Assert.True(GameObject.Find("LeftArrow") && GameObject.Find("RightGlow"));
	}

	[Fact]
	public void FirstShotStopsTheVehiclesOneAndAHalfSecondsLater()
	{
		Hud();
		hoMove truck = Make("Truck", null, "HoMover").AddComponent<hoMove>();
		Make("DrivingSoldier");
		Engine.Step();
		GameObject.Find("Rifle").GetComponent<Gun>().Shoot();
		Assert.True(FPSInputController.firstFire);
		// At 1.4 s the truck still has speed 5; by 1.6 s it has stopped, its hoMove is removed and
		// DrivingSoldier is gone.
		Engine.Run(1.4f);
		Assert.Equal(5f, truck.speed);
		Engine.Run(0.2f);
		Assert.Equal(0f, truck.speed);
		Assert.Null(GameObject.Find("Truck").GetComponent<hoMove>());
		Assert.Null(GameObject.Find("DrivingSoldier"));
	}

	[Fact]
	public void NoShotWhileTheGunOrPlayerInputIsOffUntilTheResolverEnablesTheGun()
	{
		Gun g = Sniper(); g.enabled = false;
		Add<FirstFireHitIssueResolver>("Resolver").AllGuns = new[] { g.gameObject };
		Enemy("Terrorist", "EnemySingleHit");
		GameObject player = GameObject.Find("Player");
		Engine.Step();
		player.GetComponent<GunHanddle>().Fire(); Engine.Step();
		// With the gun disabled, Fire does not even set firstFire.
		Assert.False(FPSInputController.firstFire);
		Engine.Run(1f);
		// The resolver has enabled the gun by now, but a disabled FPSInputController still blocks
		// the shot.
		player.GetComponent<FPSInputController>().enabled = false;
		player.GetComponent<GunHanddle>().Fire(); Engine.Step();
		Assert.NotNull(GameObject.Find("Terrorist"));
		player.GetComponent<FPSInputController>().enabled = true;
		player.GetComponent<GunHanddle>().Fire(); Engine.Step();
		Assert.Null(GameObject.Find("Terrorist"));
	}

	[Theory]
	[InlineData(null, "Terrorist", "EnemyRoot", "Terrorist")]
	[InlineData("Chinese", "Terrorist", "EnemyRoot", "恐怖分子")]
	[InlineData("Chinese", "Threat", "Metal", "威胁")]
	[InlineData(null, "Rock", "Untagged", null)]
	public void CrosshairLabelNamesTheEnemyUnderIt(string language, string name, string tag, string label)
	{
		if (language != null) PlayerPrefs.SetString("m_Language", language);
		EnemyTagging t = Make("Main Camera", null, "MainCamera").AddComponent<EnemyTagging>();
		t.gameObject.AddComponent<Camera>();
		// The label starts in the opposite state from the expected one, so the step must change
		// it.
		t.enemyTaggerGO = Make("Label"); t.enemyTaggerGO.SetActive(label == null);
		t.enemyTaggedName = TextObject("LabelText", "-");
		GameObject root = Make(name, null, tag);
		Make("Body", root).AddComponent<SphereCollider>();
		root.transform.position = new Vector3(0, 0, 10);
		Engine.Step();
		// EnemyRoot and Metal roots get a label, localized when Chinese is set; an Untagged root
		// leaves the "-" placeholder.
		Assert.Equal(label ?? "-", t.enemyTaggedName.text);
		Assert.Equal(label != null, t.enemyTaggerGO.activeSelf);
	}

	[Fact]
	public void TouchesMoveTheSniperTowardItsTargetsWhenNotZoomed()
	{
		Gun.gunIsZoomed = false;
		movment m = Add<movment>("Sniper");
		m.Ltarget = Make("L"); m.Rtarget = Make("R"); m.Ctarget = Make("C");
		m.Ltarget.transform.position = new Vector3(-1, 0, 0); m.Rtarget.transform.position = new Vector3(0.5f, 0, 0);
		m.leftArrow = Make("LeftArrow"); m.leftGlow = Make("LeftGlow"); m.RightArrow = Make("RightArrow"); m.RightGlow = Make("RightGlow");
		Add<AudioSource>("PlayerMovementSound");
		Engine.Step();
		// hold keeps a stationary touch at (x, 350) for n frames, one step each.
		System.Action<float, int> hold = (x, n) => { for (int i = 0; i < n; i++) { Engine.Touch(x, 350, TouchPhase.Stationary, 0); Engine.Step(); } };
		// A long hold on the right brings the sniper exactly to Rtarget at 0.5 and hides
		// RightArrow.
		hold(1200, 45); Engine.Step();
		Assert.Equal(new Vector3(0.5f, 0, 0), m.transform.position);
		Assert.Null(GameObject.Find("RightArrow"));
		Gun.gunIsZoomed = true;
		// While zoomed, touches leave the position unchanged.
		hold(150, 15);
		Assert.Equal(new Vector3(0.5f, 0, 0), m.transform.position);
		Gun.gunIsZoomed = false;
		hold(150, 16);
		// Sixteen frames on the left move it from 0.5 to 0.25.
		Assert.Equal(0.25f, m.transform.position.x, 3);
		Assert.NotNull(GameObject.Find("RightArrow"));
		// On the editor platform, a tap on the left side is also expected to move the sniper left.
		Application.platform = RuntimePlatform.WindowsEditor;
		Engine.Step();
		float x = m.transform.position.x;
		Engine.Tap(150, 560); Engine.Step(3);
		Assert.True(m.transform.position.x < x);
	}
}
