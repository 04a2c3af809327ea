/*
 * Tests player health. Handler loads a scene and builds the Job09_Shooting HUD, an enemy, and an
 * inactive HealthDecreaser whose HealthHandler is wired to the health and armour bars, blood, kit
 * button and sounds. Hit switches that object on and runs 1.1 s, which the tests count as one
 * enemy hit. The scene name and ArmourEquipped decide how many hits armour absorbs and how much
 * health each later hit removes. A rocket test checks explosions on contact and blood only on the
 * player.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job10_PlayerHealth : EngineTest
{
	/// <summary>
	/// Kept from Handler so the asserts can read the bar fills.
	/// </summary>
	Image bar, shield;

	// The HUD, an enemy, and an inactive health decreaser whose HealthHandler counts a hit each time it is enabled.
	HealthHandler Handler(string scene)
	{
		// The builder is empty; the load only sets the scene name.
		Engine.Load(scene, () => { });
		Job09_Shooting.Hud();
		Make("FPSmain").AddComponent<ShakeScreen>();
		Make("Enemy", null, "EnemyRoot");
		GameObject d = Job09_Shooting.Off("HealthDecreaser");
		d.AddComponent<AudioSource>();
		HealthHandler h = d.AddComponent<HealthHandler>();
		bar = GameObject.Find("HealthBar").GetComponent<Image>(); h.healthBarWidth = bar.rectTransform;
		shield = Add<Image>("ArmourBar"); shield.fillAmount = 1; h.ArmourBarWidth = shield.rectTransform;
		h.armourHealthText = GameObject.Find("ArmourText").GetComponent<Text>();
		h.bloodTextureGO = Job09_Shooting.Off("Blood");
		// The Animator starts off, and the test expects it enabled once health drops below a
		// threshold.
		h.increaseHealthBtn = Add<Animator>("HealthKitBtn").gameObject; h.increaseHealthBtn.GetComponent<Animator>().enabled = false;
		h.lowHealthSound = Add<AudioSource>("LowHealth").gameObject; h.iNeedMedicSound = Add<AudioSource>("Medic").gameObject;
		h.lowHealthSound.GetComponent<AudioSource>().enabled = h.iNeedMedicSound.GetComponent<AudioSource>().enabled = false;
		h.vestGetHit = new AudioClip("vest", 1); h.playerGetHit = new AudioClip("hurt", 1);
		return h;
	}

	// As an enemy hits: it switches the decreaser object on.
	static void Hit(HealthHandler h)
	{
		h.gameObject.SetActive(true);
		Engine.Run(1.1f);
	}

	[Fact]
	public void EnemyFireWearsArmourThenHealthUntilTheMissionFails()
	{
		// SoundOn makes hits record sounds; in the theory below it is unset and Records stays
		// empty.
		PlayerPrefs.SetString("SoundOn", "True"); PlayerPrefs.SetInt("TotalHealthKits", 2);
		HealthHandler h = Handler("Level1");
		GameController gc = Add<GameController>("GameController");
		gc.missionFailedScreen = Job09_Shooting.Off("Failed"); gc.missionCompleteScreen = Job09_Shooting.Off("Complete");
		Add<startDecreasingHealth>("Decrease").decreaser = h.gameObject;
		Engine.Step();
		// The first shot starts startDecreasingHealth; 1.9 s later the decreaser is still
		// inactive.
		GameObject.Find("Rifle").GetComponent<Gun>().Shoot();
		Engine.Run(1.9f);
		Assert.Null(GameObject.Find("HealthDecreaser"));
		Engine.Run(0.4f);
		// One hit has used one of three armour parts, so the shield drops to 0.667.
		Assert.Equal(0.667f, shield.fillAmount, 3);
		Assert.Equal("2", h.armourHealthText.text);
		Assert.Equal(new[] { "Sound vest" }, Engine.Records);
		Engine.Run(0.8f);
		// Two more hits use up the rest of the armour, so health is still full.
		Hit(h); Hit(h);
		Assert.Equal(1f, bar.fillAmount);
		Text health = GameObject.Find("HealthText").GetComponent<Text>();
		Animator kit = h.increaseHealthBtn.GetComponent<Animator>();
		// Fifteen hits empty the health bar. The kit button animates once health is below 0.57
		// before a hit, the medic call plays once it is below 0.35, and game over comes only on
		// the last hit.
		for (int i = 0; i < 15; i++)
		{
			float before = bar.fillAmount;
			Hit(h);
			Assert.Equal(before < 0.57f, kit.enabled);
			Assert.Equal(bar.fillAmount < 0.35f, GameObject.Find("Medic").GetComponent<AudioSource>().enabled);
			// The health text is the floored percent, so 0.5 shows "50%".
			Assert.Equal((int)(bar.fillAmount * 100) + "%", health.text);
			Assert.Equal(i == 14, GameController.isGameOver);
		}
		Assert.Equal(0f, bar.fillAmount);
		Assert.True(GameObject.Find("Blood") && GameObject.Find("Failed"));
		Assert.Contains("Sound hurt", Engine.Records);
	}

	[Theory]
	[InlineData(0, 3, "Level1", 0.071f)]
	[InlineData(1, 4, "Level3", 0.083f)]
	[InlineData(3, 5, "Level6", 0.1f)]
	[InlineData(4, 6, "Training", 0.166f)]
	[InlineData(9, 0, "Level9", 0.1f)]
	public void ArmourTakesTheFirstHitsThenHealthDropsByTheLevelFactor(int armour, int absorbed, string scene, float factor)
	{
		PlayerPrefs.SetInt("ArmourEquipped", armour);
		HealthHandler h = Handler(scene);
		Engine.Step();
		for (int i = 0; i < absorbed; i++) { Hit(h); Assert.Equal(1f, bar.fillAmount); }
		// If armour absorbed any hits, the shield ends near empty; with none absorbed, it stays
		// above 0.05.
		Assert.Equal(absorbed == 0, shield.fillAmount > 0.05f);
		Hit(h);
		Assert.Equal(1f - factor, bar.fillAmount, 3);
		Assert.NotNull(GameObject.Find("Blood"));
		Assert.Empty(Engine.Records);
	}

	[Fact]
	public void RocketExplodesOnContactAndShowsBloodOnlyWhenItHitsThePlayer()
	{
		Make("Player", null, "Player").AddComponent<SphereCollider>();
		// The rocket starts at z 6 moving at -10 per second, so it reaches the wall at z 3 by 0.3
		// s and the player at 0 by 0.6 s.
		Make("Wall").AddComponent<SphereCollider>().transform.position = new Vector3(0, 0, 3);
		OnscreenBlood blood = Add<OnscreenBlood>("OnScreenBloodEffectTank"); blood.enabled = false;
		blood.bloodOverlay = Add<Image>("Overlay"); blood.bloodOverlay.enabled = false;
		blood.bloodOverlay.gameObject.AddComponent<HitTexof>();
		GameObject rocket = Make("Rocket");
		rocket.AddComponent<SphereCollider>(); rocket.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -10);
		rocket.AddComponent<RocketHitDetection>().explosionPrefab = Engine.MakePrefab(Make("Boom"));
		rocket.transform.position = new Vector3(0, 0, 6);
		Engine.Run(0.3f);
		// The wall hit explodes once and shows no blood.
		Assert.Single(System.Array.FindAll(Engine.SceneObjects(), o => o.name == "Boom"));
		Assert.False(blood.bloodOverlay.enabled);
		Engine.Run(0.3f);
		Assert.Equal(2, System.Array.FindAll(Engine.SceneObjects(), o => o.name == "Boom").Length);
		// Reaching the player explodes a second time and enables the blood overlay.
		Assert.True(blood.enabled && blood.bloodOverlay.enabled);
		Engine.Run(0.3f);
		Assert.Null(GameObject.Find("Rocket"));
		Engine.Run(1f);
		// About 1.9 s in, the overlay has been turned off again.
		Assert.False(blood.bloodOverlay.enabled);
	}
}
