/*
 * Drives StoreController through one small catalogue of guns, armour, health kits, bullet packs
 * and coin packs, checking the prefs, cash and shown item that each tab, arrow and buy produces.
 * Store builds that catalogue and its UI, with prices, names and details in parallel arrays
 * indexed by item, and the buttons are clicked through the engine by name. Cash is read straight
 * from the TotalCash pref, and InappPurchases.requested collects coin-pack requests and is cleared
 * in the constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job03_WeaponStore : EngineTest
{
	StoreController s;

	public Job03_WeaponStore() { InappPurchases.requested.Clear(); }

	static GameObject[] Gos(string name, int n) { GameObject[] a = new GameObject[n]; for (int i = 0; i < n; i++) a[i] = Make(name + i); return a; }
	static Texture[] Tex(int n) { Texture[] a = new Texture[n]; for (int i = 0; i < n; i++) a[i] = new Texture(); return a; }
	/// <summary>
	/// Each item plane carries a 0.4 s selection animation; after an arrow the shown item changes
	/// only partway through, so tests wait with Run(0.3f) or several steps before reading it.
	/// </summary>
	static GameObject Plane(string name)
	{
		GameObject g = Make(name); g.AddComponent<MeshRenderer>();
		g.AddComponent<Animation>().clip = new AnimationClip("StoreGunSelectionAnimation", 0.4f, false);
		return g;
	}
	static GameObject Tag(string name) { GameObject g = Make(name); g.AddComponent<Animator>(); return g; }

	void Store()
	{
		s = Add<StoreController>("StoreController"); s.gameObject.AddComponent<AudioSource>();
		s.inAppScript = s.gameObject.AddComponent<InappPurchases>();
		s.weaponsTabGO = Make("WTab"); s.armourTabGO = Make("ATab"); s.healthKitTabGO = Make("HTab"); s.bulletTabGO = Make("BTab"); s.coinsTabGO = Make("CTab");
		s.weaponsTabGOSelected = Make("WSel"); s.armourTabGOSelected = Make("ASel"); s.healthKitTabGOSelected = Make("HSel"); s.bulletTabGOSelected = Make("BSel"); s.coinsTabGOSelected = Make("CSel");
		s.gunPlaneGO = Plane("GunPlane"); s.armourPlaneGO = Plane("ArmourPlane"); s.healthKitPlaneGO = Plane("KitPlane"); s.bulletsPlaneGO = Plane("BulletPlane"); s.coinsPlaneGO = Plane("CoinPlane");
		// Array lengths set the catalogue: three guns, two armours, one kit, one bullet pack and
		// three coin packs; Gun0SpecStars to Gun2SpecStars cover the three guns.
		s.gunsTexture = Tex(3); s.armourTexture = Tex(2); s.healthKitTexture = Tex(1); s.bulletsTexture = Tex(1); s.coinsTexture = Tex(3);
		s.Weapons3D_GO = Gos("Gun3D", 3); s.Armours3D_GO = Gos("Armour3D", 2); s.HealthKits3D_GO = Gos("Kit3D", 1); s.BulletsPack3D_GO = Gos("Bullet3D", 1); s.CoinsPack3D_GO = Gos("Coin3D", 3);
		s.priceImage = Make("PriceImg"); s.buyBtn = Make("BuyBtn"); s.lockGO = Make("Lock"); s.cashTex = Make("Cash"); s.coinsTex = Make("Coins");
		s.purchasedTag = Tag("Purchased"); s.EquippedTag = Tag("Equipped"); s.newPurchasedTag = Tag("NewPurchased");
		s.GunSpecsTotal = Gos("Spec", 5);
		s.starsOfDamage = Gos("Damage", 5); s.starsOfRange = Gos("Range", 5); s.starsOfAccuracy = Gos("Accuracy", 5); s.starsOfMaxZoom = Gos("Zoom", 5); s.starsOfReload = Gos("Reload", 5);
		s.Gun0SpecStars = new[] { 1, 1, 1, 1, 1 }; s.Gun1SpecStars = new[] { 2, 3, 4, 5, 1 }; s.Gun2SpecStars = new[] { 5, 5, 5, 5, 5 };
		s.priceOfGunItems = new[] { 0, 500, 3000 }; s.gunsNames = new[] { "Hunter", "Ranger", "Titan" };
		s.priceOfArmourItems = new[] { 0, 400 }; s.armourNames = new[] { "Vest", "Plate" }; s.armourDetailText = new[] { "light", "heavy" };
		s.priceOfHealthKitItems = new[] { 100 }; s.healthKitNames = new[] { "Kit" }; s.healthKitDetailText = new[] { "kit" }; s.giveHealthKits = new[] { 5 };
		s.priceOfBulletsItems = new[] { 50 }; s.bulletsNames = new[] { "Ammo" }; s.bulletsDetailText = new[] { "ammo" }; s.giveBullets = new[] { 20 };
		s.priceOfCoinsItems = new[] { 1, 2, 5 }; s.coinsNames = new[] { "S", "M", "L" }; s.coinsDetailText = new[] { "s", "m", "l" };
		s.totalCashText = TextObject("CashText"); s.priceTag = TextObject("PriceTag"); s.nameText = TextObject("Name"); s.detailText = TextObject("Detail");
		s.accountBullets = TextObject("Bullets#"); s.accountHealthKits = TextObject("Kits#");
		s.buyDialogue = Make("Dialogue"); s.buyDialogue.SetActive(false);
		// The dialogue's Cancel and GetCoins buttons are its children, each with a GObuttons
		// component, and are clicked by name.
		Make("CancelBtn", s.buyDialogue).AddComponent<GObuttons>(); Make("GetCoinsBtn", s.buyDialogue).AddComponent<GObuttons>();
		s.BGmusic = Make("Music"); s.fadeIngameobject = Make("FadeIn"); s.fadeOutgameobject = Make("FadeOut"); s.fadeOutgameobject.SetActive(false);
		s.SelectorGO = Make("Selector");
		ButtonObject("Next", s.NextGun); ButtonObject("Prev", s.PreviousGun); ButtonObject("Buy", s.buyButtonPressed);
		ButtonObject("Play", s.LevelSelectionLoad); ButtonObject("Back", s.BackToMainMenu);
		ButtonObject("Armour", s.ArmourClicked); ButtonObject("Kits", s.HealthKitClicked); ButtonObject("Bullets", s.BulletsClicked); ButtonObject("CoinsTab", s.CoinsClicked);
	}

	static int Cash { get { return PlayerPrefs.GetInt("TotalCash"); } }

	[Fact]
	public void FirstStartThenBrowseBuyEquipAndPlay()
	{
		Engine.Register("MissionSelection", () => { });
		PlayerPrefs.SetInt("TotalCash", 800);
		Store();
		// A first start with no stored items writes the defaults: gun 0 bought and equipped,
		// ArmourEquipped 10, 25 bullets and 10 kits.
		Engine.Step();
		Assert.Equal("True", PlayerPrefs.GetString("Gun0Bought"));
		Assert.Equal(0, PlayerPrefs.GetInt("GunEquipped"));
		Assert.Equal(10, PlayerPrefs.GetInt("ArmourEquipped"));
		Assert.Equal(25, PlayerPrefs.GetInt("TotalBullets"));
		Assert.Equal(10, PlayerPrefs.GetInt("TotalHealthKits"));
		Assert.Equal("800", s.totalCashText.text);
		Assert.Equal("Hunter", s.nameText.text);
		Assert.True(s.EquippedTag.activeSelf && !s.buyBtn.activeSelf);
		Click("Next");
		Engine.Step(3);
		Assert.Equal("Hunter", s.nameText.text);
		Engine.Step(4);
		Assert.Equal("Ranger", s.nameText.text);
		Assert.Equal("500", s.priceTag.text);
		Assert.Same(s.gunsTexture[1], s.gunPlaneGO.GetComponent<Renderer>().material.mainTexture);
		Assert.True(s.Weapons3D_GO[1].activeSelf && !s.Weapons3D_GO[0].activeSelf);
		// Ranger's stars {2,3,4,5,1}: damage 2 lights indices 0 and 1 but not 2, and reload 1
		// lights only index 0.
		Assert.True(s.starsOfDamage[1].activeSelf && !s.starsOfDamage[2].activeSelf && s.starsOfReload[0].activeSelf && !s.starsOfReload[1].activeSelf);
		Assert.True(s.buyBtn.activeSelf && s.lockGO.activeSelf && !s.EquippedTag.activeSelf);
		Click("Buy");
		// 800 - 500 = 300; the purchase also equips Ranger and unequips Hunter, and the cash label
		// only catches up on the next step.
		Assert.Equal(300, Cash);
		Assert.Equal("True", PlayerPrefs.GetString("Gun1Bought"));
		Assert.Equal(1, PlayerPrefs.GetInt("GunEquipped"));
		Assert.Equal("True", PlayerPrefs.GetString("Gun1Equipped"));
		Assert.Equal("False", PlayerPrefs.GetString("Gun0Equipped"));
		Assert.True(s.EquippedTag.activeSelf && !s.buyBtn.activeSelf && !s.buyDialogue.activeSelf);
		Engine.Step();
		Assert.Equal("300", s.totalCashText.text);
		Click("Prev"); Engine.Run(0.3f);
		Assert.Equal("Hunter", s.nameText.text);
		// A bought but unequipped gun shows the purchased tag and no buy button.
		Assert.True(s.purchasedTag.activeSelf && !s.EquippedTag.activeSelf && !s.buyBtn.activeSelf);
		Click("Play");
		Assert.True(s.fadeOutgameobject.activeSelf);
		Engine.Run(1.1f);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void EveryGunShowsItsOwnNameAndPrice()
	{
		Store();
		int[] stars = { 1, 1, 1, 1, 1 };
		// Store() only sets stars for guns 0 to 2; the ten-gun arrays replace the catalogue before
		// the first step, so start-up reads them.
		s.Gun3SpecStars = s.Gun4SpecStars = s.Gun5SpecStars = s.Gun6SpecStars = s.Gun7SpecStars = s.Gun8SpecStars = s.Gun9SpecStars = stars;
		s.gunsTexture = Tex(10); s.Weapons3D_GO = Gos("Gun3D", 10);
		s.priceOfGunItems = new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }; s.gunsNames = new[] { "G0", "G1", "G2", "G3", "G4", "G5", "G6", "G7", "G8", "G9" };
		Engine.Step();
		for (int i = 1; i < 10; i++)
		{
			Click("Next");
			// Seven steps per arrow cover the change-over; each index must show its own name and
			// price from the parallel arrays.
			Engine.Step(7);
			Assert.Equal("G" + i, s.nameText.text);
			Assert.Equal("" + i, s.priceTag.text);
		}
	}

	[Fact]
	public void TooLittleCashShowsTheDialogueWhoseButtonsCancelOrOpenCoins()
	{
		PlayerPrefs.SetInt("TotalCash", 499);
		Store(); Engine.Step();
		Click("Next"); Engine.Run(0.3f);
		Click("Buy");
		Assert.True(s.buyDialogue.activeSelf);
		Assert.Equal(499, Cash);
		// An unset string pref reads as empty, so nothing was bought and cash stayed at 499, one
		// short of Ranger's 500.
		Assert.Equal("", PlayerPrefs.GetString("Gun1Bought"));
		Assert.Equal(0, PlayerPrefs.GetInt("GunEquipped"));
		Click("CancelBtn");
		Assert.False(s.buyDialogue.activeSelf);
		Click("Buy"); Click("GetCoinsBtn");
		Assert.True(!s.buyDialogue.activeSelf && s.coinsTabGO.activeSelf && !s.weaponsTabGO.activeSelf);
		// GetCoins switches to the coins tab at its first pack, priced 1 and shown in dollars
		// rather than as cash.
		Assert.Equal("1 $", s.priceTag.text);
	}

	[Fact]
	public void ArmourKitsAndBulletsAreBoughtWithCashButCoinsAreNeverPaid()
	{
		PlayerPrefs.SetInt("TotalCash", 1000);
		Store(); Engine.Step();
		Click("Armour"); Click("Next"); Engine.Run(0.3f);
		Assert.Equal("Plate", s.nameText.text);
		Assert.Equal("heavy", s.detailText.text);
		Click("Buy");
		// Cash runs 1000 - 400 = 600 for Plate; then the kit's 100 leaves 500 with kits 10 + 5 =
		// 15, and bullets' 50 leaves 450 with bullets 25 + 20 = 45.
		Assert.Equal(600, Cash);
		Assert.Equal(1, PlayerPrefs.GetInt("ArmourEquipped"));
		Assert.Equal("True", PlayerPrefs.GetString("Armour1Equipped"));
		Click("Kits"); Click("Buy");
		Assert.Equal(500, Cash);
		Assert.Equal(15, PlayerPrefs.GetInt("TotalHealthKits"));
		Assert.Equal("15", s.accountHealthKits.text);
		Click("Bullets"); Click("Buy");
		Assert.Equal(450, Cash);
		Assert.Equal(45, PlayerPrefs.GetInt("TotalBullets"));
		Assert.Equal("45", s.accountBullets.text);
		Click("CoinsTab"); Click("Next"); Engine.Run(0.3f); Click("Buy");
		// The middle coin pack is requested from InappPurchases under its product name, and cash
		// is left at 450.
		Assert.Equal(new[] { "medium_coins" }, InappPurchases.requested);
		Engine.Step();
		Assert.Equal(450, Cash);
		Assert.Equal("450", s.totalCashText.text);
	}

	[Fact]
	public void BackAndEscapeLoadTheMainMenu()
	{
		Engine.Register("MainMenu_New_backup", () => { });
		Store(); Engine.Step();
		Click("Back"); Engine.Step();
		Assert.Equal("MainMenu_New_backup", Application.loadedLevelName);
		// Engine.Load with Store as builder rebuilds the store so Escape is tried on a fresh
		// scene.
		Engine.Load("Store", Store); Engine.Step();
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.Equal("MainMenu_New_backup", Application.loadedLevelName);
	}
}
