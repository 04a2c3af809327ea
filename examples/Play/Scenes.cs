// The scenes before play: splash screens, main menu, weapon store and mission selection.
using UnityEngine;
using UnityEngine.UI;
using static Make;

/// <summary>
/// Registers every scene builder with the engine under its name and builds the scenes that come
/// before play. Level1 to Level9 point to SniperScenes.Level, and Hangar and JetLevel point to
/// JetScenes. Each builder creates objects through the Make helpers, adds a controller script,
/// fills its fields, and binds buttons to the controller's methods. Panels made with Panel or Off
/// start hidden, while objects made with Go start active.
/// </summary>
static class Scenes {

	/// <summary>
	/// Program calls this before Engine.Load("Splash"), and its load command checks HasScene; both
	/// depend on the names registered here.
	/// </summary>
	public static void Register () {
		Engine.Register ("Splash", Splash);
		Engine.Register ("SplashScreen", SplashScreen);
		Engine.Register ("MainMenu_New_backup", MainMenu);
		Engine.Register ("Store", Store);
		Engine.Register ("MissionSelection", MissionSelection);
		for (int n = 1; n <= 9; n++) {
			// C# shares one for-loop variable across iterations. Without this copy, every lambda
			// would read n after the loop, which is 10, instead of its own level.
			int level = n;
			Engine.Register ("Level" + n, () => SniperScenes.Level (level));
		}
		Engine.Register ("Hangar", JetScenes.Hangar);
		Engine.Register ("JetLevel", JetScenes.JetLevel);
	}

	static void Splash () {
		// fadeInGO is a hidden root, and the logo text is a root too.
		Add<QuatanorSplash> ("Splash").fadeInGO = Off ("FadeIn");
		Txt ("Logo", null, "Presented by the studio");
	}

	static void SplashScreen () {
		Add<SplashScreen> ("SplashScreen").fadeOutGO = Off ("FadeOut");
		Txt ("Title", null, "Sniper");
	}

	static void MainMenu () {
		GameObject ui = Go ("MenuUI");
		MenuController m = Add<MenuController> ("MenuController");
		m.gameObject.AddComponent<AudioSource> ();
		m.buttonClick = Sound ("click");

		// main is kept both as a local and as mainMenuPanel, so the buttons can be parented to it.
		GameObject main = m.mainMenuPanel = Go ("MainMenu", ui);
		Btn ("PlayBtn", main, m.PlayClicked);
		Btn ("SettingsBtn", main, m.settingsClicked);
		Btn ("MoreAppsBtn", main, m.MoreAppsClicked);
		Btn ("ShareBtn", main, m.ShareClicked);
		Btn ("RemoveAdsBtn", main, m.RemoveAdConfirmation);

		GameObject set = m.settingPanel = Panel ("Settings", ui, "Settings");
		GameObject sound = Btn ("SoundBtn", set, m.ToggleSound).gameObject;
		// Each on and off text is a child of its toggle button, starts active, and carries an
		// Animator.
		m.SoundOnGO = Animated (Txt ("SoundOn", sound, "Sound on").gameObject);
		m.SoundOffGO = Animated (Txt ("SoundOff", sound, "Sound off").gameObject);
		GameObject music = Btn ("MusicBtn", set, m.ToggleMusic).gameObject;
		m.MusicOnGO = Animated (Txt ("MusicOn", music, "Music on").gameObject);
		m.MusicOffGO = Animated (Txt ("MusicOff", music, "Music off").gameObject);
		Btn ("InfoBtn", set, m.infoClicked);
		Btn ("SettingsBackBtn", set, m.SettingsOff);
		m.lineUpGO = Animated (Go ("LineUp", set));
		m.lineDownGO = Animated (Go ("LineDown", set));
		m.settingText = Animated (Go ("SettingsTitle", set));
		// The fader array holds a single animated object.
		m.forFaderAnimationGO = new GameObject[] { Animated (Go ("SettingsFader", set)) };

		// Info, Exit and RemoveAds are all hidden panels whose buttons call the menu controller.
		m.infoPanel = Panel ("Info", ui, "Aim, zoom and take the shot.");
		Btn ("InfoBackBtn", m.infoPanel, m.InfoCancelClicked);
		m.ExitPanel = Panel ("Exit", ui, "Quit the game?");
		Btn ("YesBtn", m.ExitPanel, m.YesQuit);
		Btn ("NoBtn", m.ExitPanel, m.NoQuit);
		m.removeAdConfirmationDialogue = Panel ("RemoveAds", ui, "Remove ads?");
		Btn ("RemoveAdsYesBtn", m.removeAdConfirmationDialogue, m.RemoveAdClicked);
		Btn ("RemoveAdsNoBtn", m.removeAdConfirmationDialogue, m.RemoveAdCancel);

		m.BGMusicGO = Go ("BGMusic");
		m.BGMusicGO.AddComponent<AudioSource> ();
		m.TransitionSoundsetting = Go ("TransitionSoundSetting");
		m.TransitionSoundexit = Go ("TransitionSoundExit");
		// FadeOut starts active and FadeIn starts hidden.
		m.FadeOutGO = Go ("FadeOut", ui);
		m.FadeInGO = Off ("FadeIn", ui);

		// SitToStand lasts 2 s and does not loop; Idle uses the defaults of 1 s and looping.
		AnimationClip stand = Clip ("SitToStand", 2f, false), idle = Clip ("Idle");
		m.HeroGO = Go ("Hero");
		Anim (m.HeroGO, stand, idle);
		HeroAnimationHandler hero = Add<HeroAnimationHandler> ("HeroAnimationHandler");
		hero.HeroGO = m.HeroGO;
		// The handler and the menu controller receive the same clip objects.
		hero.HeroFromSitToStandAnim = m.HeroFromSitToStandAnim = stand;
		hero.HeroIdleAnim = m.HeroIdleAnim = idle;
	}

	static void Store () {
		GameObject ui = Go ("StoreUI"), models = Go ("Models");
		StoreController s = Add<StoreController> ("StoreController");
		s.gameObject.AddComponent<AudioSource> ();
		s.buttonClick = Sound ("click");
		// The purchase script sits on the controller's object; Program prints each request it
		// records with ": not paid".
		s.inAppScript = s.gameObject.AddComponent<InappPurchases> ();

		// Per tab: its panel, its highlight and its item plane.
		string[] tabs = { "Weapons", "Armour", "HealthKits", "Bullets", "Coins" };
		GameObject[] panel = new GameObject[5], on = new GameObject[5], plane = new GameObject[5];
		// Index i builds one tab's panel, its highlight and its model plane. Only index 0
		// (Weapons) keeps its panel and highlight active; all planes stay active. For example, i =
		// 2 gives a hidden HealthKitsPanel, a hidden HealthKitsTabOn and an active
		// HealthKitsPlane.
		for (int i = 0; i < 5; i++) {
			panel[i] = Go (tabs[i] + "Panel", ui);
			on[i] = Go (tabs[i] + "TabOn", ui);
			plane[i] = Go (tabs[i] + "Plane", models);
			plane[i].AddComponent<Renderer> ();
			// Every plane gets its own 0.4 s non-looping clip with the same name.
			Anim (plane[i], Clip ("StoreGunSelectionAnimation", 0.4f, false));
			if (i > 0) {
				panel[i].SetActive (false);
				on[i].SetActive (false);
			}
		}
		// The order of tabs decides which field gets which object.
		s.weaponsTabGO = panel[0]; s.armourTabGO = panel[1]; s.healthKitTabGO = panel[2]; s.bulletTabGO = panel[3]; s.coinsTabGO = panel[4];
		s.weaponsTabGOSelected = on[0]; s.armourTabGOSelected = on[1]; s.healthKitTabGOSelected = on[2]; s.bulletTabGOSelected = on[3]; s.coinsTabGOSelected = on[4];
		s.gunPlaneGO = plane[0]; s.armourPlaneGO = plane[1]; s.healthKitPlaneGO = plane[2]; s.bulletsPlaneGO = plane[3]; s.coinsPlaneGO = plane[4];
		Btn ("WeaponsBtn", ui, s.WeaponsClicked);
		Btn ("ArmourBtn", ui, s.ArmourClicked);
		Btn ("HealthKitsBtn", ui, s.HealthKitClicked);
		Btn ("BulletsBtn", ui, s.BulletsClicked);
		Btn ("CoinsBtn", ui, s.CoinsClicked);

		// Three guns, two armours, two health kits, two bullet packs, three coin packs.
		s.gunsTexture = Textures ("Gun0", "Gun1", "Gun2");
		s.armourTexture = Textures ("Armour0", "Armour1");
		s.healthKitTexture = Textures ("Kit0", "Kit1");
		s.bulletsTexture = Textures ("Bullets0", "Bullets1");
		s.coinsTexture = Textures ("Coins0", "Coins1", "Coins2");
		s.Weapons3D_GO = Row ("Weapon", models, 3);
		s.Armours3D_GO = Row ("Armour", models, 2);
		s.HealthKits3D_GO = Row ("Kit", models, 2);
		s.BulletsPack3D_GO = Row ("BulletPack", models, 2);
		s.CoinsPack3D_GO = Row ("CoinPack", models, 3);
		s.gunsNames = new[] { "Scout", "Marksman", "Longshot" };
		// The first gun costs 0.
		s.priceOfGunItems = new[] { 0, 500, 1500 };
		s.armourNames = new[] { "Light vest", "Heavy vest" };
		// One array object is assigned to both fields, so changing the contents of one changes the
		// other.
		s.armourDetailText = s.armourChineseDetailText = new[] { "Takes 2 hits", "Takes 3 hits" };
		s.priceOfArmourItems = new[] { 200, 400 };
		s.healthKitNames = s.healthChineseKitNames = new[] { "5 health kits", "12 health kits" };
		s.healthKitDetailText = s.healthChineseKitDetailText = new[] { "Refills health", "Refills health" };
		s.priceOfHealthKitItems = new[] { 50, 100 };
		// Pairs with the prices by index: 5 kits for 50, 12 for 100.
		s.giveHealthKits = new[] { 5, 12 };
		s.bulletsNames = s.bulletsChineseNames = new[] { "25 bullets", "60 bullets" };
		s.bulletsDetailText = s.bulletsChineseDetailText = new[] { "Bullet pack", "Bullet pack" };
		s.priceOfBulletsItems = new[] { 40, 80 };
		s.giveBullets = new[] { 25, 60 };
		s.coinsNames = s.coinsChineseNames = new[] { "Mini coins", "Medium coins", "Large coins" };
		s.coinsDetailText = s.coinsChineseDetailText = new[] { "1000 cash", "5000 cash", "12000 cash" };
		s.priceOfCoinsItems = new[] { 1, 3, 5 };

		// Stars of the five specs, five each.
		GameObject specs = Go ("Specs", ui);
		// Spec0 to Spec4 hold five star objects each, in the order damage, range, accuracy, max
		// zoom, reload.
		s.GunSpecsTotal = Row ("Spec", specs, 5);
		s.starsOfDamage = Row ("Damage", s.GunSpecsTotal[0], 5);
		s.starsOfRange = Row ("Range", s.GunSpecsTotal[1], 5);
		s.starsOfAccuracy = Row ("Accuracy", s.GunSpecsTotal[2], 5);
		s.starsOfMaxZoom = Row ("MaxZoom", s.GunSpecsTotal[3], 5);
		s.starsOfReload = Row ("Reload", s.GunSpecsTotal[4], 5);
		// Star counts follow that same order; for example, gun 2 has damage 5, range 5, accuracy
		// 4, max zoom 4 and reload 2.
		s.Gun0SpecStars = new[] { 2, 2, 2, 1, 3 };
		s.Gun1SpecStars = new[] { 3, 4, 3, 3, 3 };
		s.Gun2SpecStars = new[] { 5, 5, 4, 4, 2 };

		s.nameText = Txt ("Name", ui);
		s.detailText = Txt ("Detail", ui);
		s.priceImage = Go ("PriceImage", ui);
		s.priceTag = Txt ("Price", s.priceImage);
		s.totalCashText = Txt ("Cash", ui);
		s.accountBullets = Txt ("Bullets", ui);
		s.accountHealthKits = Txt ("HealthKits", ui);
		s.cashTex = Go ("CashIcon", ui);
		s.coinsTex = Go ("CoinsIcon", ui);
		s.lockGO = Txt ("Locked", ui, "Locked").gameObject;
		s.EquippedTag = Animated (Txt ("Equipped", ui, "Equipped").gameObject);
		s.purchasedTag = Animated (Txt ("Purchased", ui, "Owned: click to equip").gameObject);
		// This text receives its Button directly instead of through Btn, and clicking it calls
		// SelectBtnClicked.
		s.purchasedTag.AddComponent<Button> ().onClick.AddListener (s.SelectBtnClicked);
		s.newPurchasedTag = Animated (Txt ("Added", ui, "Added to your account").gameObject);
		s.buyBtn = Btn ("BuyBtn", ui, s.buyButtonPressed).gameObject;
		s.leftMoveBtn = Btn ("PrevBtn", ui, s.PreviousGun).gameObject;
		s.rightMoveBtn = Btn ("NextBtn", ui, s.NextGun).gameObject;
		s.buyDialogue = Panel ("BuyDialogue", ui, "Not enough cash");
		// This dialogue's buttons use GObuttons, whereas the hangar's use GObuttons_jet.
		Go ("CancelBtn", s.buyDialogue).AddComponent<GObuttons> ();
		Go ("GetCoinsBtn", s.buyDialogue).AddComponent<GObuttons> ();
		s.SelectorGO = Go ("Selector", ui);
		s.BGmusic = Off ("BGMusic");
		s.BGmusic.AddComponent<AudioSource> ();
		s.fadeIngameobject = Go ("FadeIn", ui);
		s.fadeOutgameobject = Off ("FadeOut", ui);
		Btn ("BackBtn", ui, s.BackToMainMenu);
		Btn ("PlayBtn", ui, s.LevelSelectionLoad);

		// A rewarded video that pays 100 cash.
		HezapIncentivizedAD ad = Add<HezapIncentivizedAD> ("RewardedVideo");
		// Every click shows the video with the argument "gm".
		Btn ("FreeCoinsBtn", ui, () => ad.ShowMediationIncentivisedVideoAd ("gm"));
	}

	static void MissionSelection () {
		GameObject ui = Go ("SelectionUI");
		NewMissionSelection s = Add<NewMissionSelection> ("MissionSelection");
		s.gameObject.AddComponent<AudioSource> ();
		s.buttonClick = Sound ("click");
		s.MajorGO = Go ("Missions", ui);
		// Index i holds the select method for level i+1.
		System.Action[] pick = { s.level1Select, s.level2Select, s.level3Select, s.level4Select, s.level5Select, s.level6Select, s.level7Select, s.level8Select, s.level9Select };
		s.selectorsOfLevels = new GameObject[9];
		s.MissionDescriptions = new string[9];
		for (int i = 0; i < 9; i++) {
			// This per-iteration copy is needed for the same reason as in Register. A click runs
			// the level's select method first, then MissionSelectorChange.
			System.Action choose = pick[i];
			GameObject b = Btn ("Mission" + (i + 1), s.MajorGO, () => { choose (); s.MissionSelectorChange (); }).gameObject;
			// Each mission button gets a Selected child as its marker; for example, i = 0 gives
			// Mission1 with Selected1.
			s.selectorsOfLevels[i] = Go ("Selected" + (i + 1), b);
			s.MissionDescriptions[i] = "Mission " + (i + 1) + ": take out every hostile in the area.";
		}
		// Sprites are numbered from 1 (MissionImage1 to MissionImage9), unlike Row, which numbers
		// from 0.
		s.missionsLargeSprites = Sprites ("MissionImage", 9);
		s.missionNoSprites = Sprites ("MissionNo", 9);
		s.MissionLargeGO = Img ("MissionImage", ui);
		s.MissionNo = Img ("MissionNo", ui);
		s.MissionDescText = Txt ("MissionText", ui);
		s.StartButton = Btn ("PlayBtn", ui, s.PlayMission);
		Btn ("BackBtn", ui, s.BackClicked);
		// The hidden Loading object contains both the loading text and the loading bar.
		s.LoadingGOFull = Off ("Loading", ui);
		s.Loadingtext = Txt ("LoadingText", s.LoadingGOFull);
		s.LoadingBar = Img ("LoadingBar", s.LoadingGOFull);
		s.loadingTexture = Off ("LoadingImage", ui);
		s.BGMusicGO = Off ("BGMusic");
		s.BGMusicGO.AddComponent<AudioSource> ();

		Add<MissionSelectionHelp> ("MissionHelp").HelpHand = Panel ("HelpHand", ui, "Choose a mission");

		MagnifierController mag = Add<MagnifierController> ("Magnifier");
		// The magnifier works on the object of the mission image shown above.
		mag.LevelImage = s.MissionLargeGO.gameObject;
		mag.MagnifierScreen = Off ("MagnifierScreen", ui);
		mag.MagnifierScreen.AddComponent<Image> ();
		mag.magnifierCrossed = Off ("MagnifierCrossed", ui);
		mag.magnifierBackupPlane = Off ("MagnifierBack", ui);
		mag.fakeCross = Off ("MagnifierCross", ui);
		// fakeCross receives its Button directly, so it only answers clicks once it is shown.
		mag.fakeCross.AddComponent<Button> ().onClick.AddListener (mag.MagnifierCrossClicked);
		mag.blurSheetGO = Off ("Blur", ui);
		Btn ("MagnifierBtn", ui, mag.MagnifierClicked);
	}
}
