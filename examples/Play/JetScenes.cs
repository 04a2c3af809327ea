// The jet part, reached with "load Hangar": the hangar store and the jet level it opens.
using UnityEngine;
using UnityEngine.UI;
using static Make;

/// <summary>
/// Builds the two jet scenes as object trees with their scripts attached. Hangar makes the store UI
/// and four item tabs with prices and counts, binds each button to a JetStoreController method, and
/// sets NextScene to "JetLevel". JetLevel builds the HUD, the throttle help and three projectile
/// prefabs. It then makes one hidden jet per entry of jetNames, and every jet is wired to the same
/// shared controls. Because both methods read jetNames, the hangar's jet items and the level's
/// AllJets line up index for index.
/// </summary>
static class JetScenes {

	/// <summary>
	/// Its length sets both the number of hangar jet items and the size of AllJets; JetPrices below
	/// also has three entries, one per name by index.
	/// </summary>
	static readonly string[] jetNames = { "Falcon", "Hornet", "Raptor" };

	public static void Hangar () {
		// ui parents the panels, tabs and texts, while the item holders such as AllJets are made
		// as separate root objects.
		GameObject ui = Go ("HangarUI");
		JetStoreController s = Add<JetStoreController> ("StoreController");
		// The AudioSource sits on the controller's own object, next to the click clip assigned
		// below.
		s.gameObject.AddComponent<AudioSource> ();
		s.buttonClickSound = Sound ("click");
		s.rotatorPanel = Go ("Rotator", ui);

		// The items of each tab, each showing its name.
		s.AllJets = Go ("AllJets");
		s.AllJetsGO = Items (s.AllJets, "Jet", jetNames);
		// Off hides the guided-missile, missile and coin holders, and Go leaves AllJets active;
		// only the jets tab starts visible.
		s.AllGuidedMissiles = Off ("AllGuidedMissiles");
		// These labels pair by index with GuidedMissilesPrices and giveGUImissiles: "5 guided
		// missiles" costs 100 and gives 5, and "12 guided missiles" costs 200 and gives 12.
		s.AllGuidedMissilesGO = Items (s.AllGuidedMissiles, "GuidedPack", "5 guided missiles", "12 guided missiles");
		s.AllMissiles = Off ("AllMissiles");
		s.AllMissilesGO = Items (s.AllMissiles, "MissilePack", "5 missiles", "10 missiles");
		s.AllCoins = Off ("AllCoins");
		s.AllCoinsGO = Items (s.AllCoins, "CoinPack", "Mini coins", "Large coins");
		// Index order follows jetNames: Falcon 1000, Hornet 2000, Raptor 3000.
		s.JetPrices = new[] { 1000, 2000, 3000 };
		s.GuidedMissilesPrices = new[] { 100, 200 };
		s.giveGUImissiles = new[] { 5, 12 };
		s.MissilesPrices = new[] { 50, 90 };
		// Pairs with MissilesPrices by index: 5 missiles for 50, 10 for 90.
		s.giveMissiles = new[] { 5, 10 };

		// Only JetsPanel starts active, matching the item holders above.
		s.jetsPanel = Go ("JetsPanel", ui);
		s.guidedMissilesPanel = Off ("GuidedMissilesPanel", ui);
		s.missilesPanel = Off ("MissilesPanel", ui);
		s.coinsPanel = Off ("CoinsPanel", ui);
		Btn ("JetsTab", ui, s.JetsSelected);
		Btn ("GuidedMissilesTab", ui, s.GuidedMissilesSelected);
		Btn ("MissilesTab", ui, s.MissilesSelected);
		Btn ("CoinsTab", ui, s.CoinsSelected);
		Btn ("UpBtn", ui, s.UpwardSelectionBtn);
		Btn ("DownBtn", ui, s.DownwardSelectionBtn);

		s.totalCashText = Txt ("Cash", ui);
		s.totalGuidedMissilesText = Txt ("GuidedMissiles", ui);
		s.totalMissilesText = Txt ("Missiles", ui);
		s.PriceTag = Txt ("Price", ui);
		// Both buy buttons call BuyWithCoins; the plain one is hidden at once, and the jet one
		// starts shown.
		s.BuyButtonNormalGO = Btn ("BuyBtn", ui, s.BuyWithCoins).gameObject;
		s.BuyButtonNormalGO.SetActive (false);
		s.BuyBtn = Btn ("BuyJetBtn", ui, s.BuyWithCoins).gameObject;
		s.SelectBtn = Btn ("SelectBtn", ui, s.SelectionDone).gameObject;
		s.EquippedJets = Txt ("Equipped", ui, "Equipped").gameObject;
		s.PurchasedTexture = Panel ("Purchased", ui, "Purchased");
		s.GUIMissilesStar = Go ("GuidedMissilesStar", ui);
		s.MissilesStart = Go ("MissilesStar", ui);
		s.notEnoughCOins = Panel ("NotEnoughCoins", ui, "Not enough coins");
		// These two carry GObuttons_jet instead of a Button, so Engine.Click and Program's show
		// still treat them as buttons.
		Go ("CancelBtn", s.notEnoughCOins).AddComponent<GObuttons_jet> ();
		Go ("GetCoinsBtn", s.notEnoughCOins).AddComponent<GObuttons_jet> ();
		s.fakeEnoughCoinsBlocker = Off ("Blocker", ui);
		s.nextBtnGO = Btn ("NextBtn", ui, s.NextBtn).gameObject;
		s.loadingTex = Panel ("Loading", ui, "Loading...");
		// The name must match one given to Engine.Register, where "JetLevel" maps to
		// JetScenes.JetLevel.
		s.NextScene = "JetLevel";
	}

	/// <summary>
	/// Makes names.Length objects named prefix0, prefix1, … under parent, each with a child text
	/// prefix+"Name" showing its label. For example, Items(AllCoins, "CoinPack", "Mini coins",
	/// "Large coins") gives an active CoinPack0 reading "Mini coins" and a hidden CoinPack1. With
	/// no names it returns an empty array.
	/// </summary>
	static GameObject[] Items (GameObject parent, string prefix, params string[] names) {
		GameObject[] all = Row (prefix, parent, names.Length);
		for (int i = 0; i < all.Length; i++) {
			Txt (prefix + "Name", all[i], names[i]);
			// Only index 0 stays active.
			all[i].SetActive (i == 0);
		}
		return all;
	}

	public static void JetLevel () {
		GameObject hud = Go ("JetHUD");
		ImpFunctions_jet imp = Add<ImpFunctions_jet> ("ImpFunctions");
		imp.jetSpeed = Txt ("Speed", hud);
		imp.jetAltitude = Txt ("Altitude", hud);
		imp.calliberatePanel = Panel ("Calibrate", hud, "Hold the device level");
		// Panel creates the object hidden, so it is switched on here; the level opens on
		// calibration while the gameplay panel stays hidden.
		imp.calliberatePanel.SetActive (true);
		Btn ("CalibrateBtn", imp.calliberatePanel, imp.CalliberateBtn);

		// The controls, shown once calibrated.
		GameObject play = imp.gamePlayPanel = Off ("GamePlay", hud);
		// A single throttle feeds every jet's JetController, every FuelDecreaser and the help
		// listener.
		Slider throttle = Add<Slider> ("Throttle", play);
		GameObject gunBtn = Btn ("GunBtn", play, imp.ShootwithGun).gameObject;
		GameObject missileBtn = Btn ("GuidedMissileBtn", play, imp.ShootwithGuidedMissile).gameObject;
		Btn ("RocketBtn", play, imp.ShootwithRocket);
		Btn ("CameraBtn", play, imp.SwitchCamera);
		GameObject landing = Btn ("LandingBtn", play, imp.LandingButton).gameObject;
		GameObject brake = Btn ("BrakeBtn", play, imp.startBrake).gameObject;
		Btn ("BrakeOffBtn", play, imp.stopBrake);
		Image fuel = Img ("Fuel", play);
		GameObject hider = Off ("ButtonHider", hud), lowFuel = Panel ("LowFuel", hud, "Fuel empty"), beep = Off ("FuelBeep");
		// Both gear texts are children of the landing button; "Gear down" starts shown and "Gear
		// up" starts hidden.
		GameObject gearDown = Txt ("GearDown", landing, "Gear down").gameObject, gearUp = Txt ("GearUp", landing, "Gear up").gameObject;
		gearUp.SetActive (false);

		// The help that stops time until the throttle is moved.
		imp.GameHelpGO = Off ("GameHelp", hud);
		GameplayHelp help = imp.GameHelpGO.AddComponent<GameplayHelp> ();
		help.gameHelpPanel = Panel ("HelpPanel", imp.GameHelpGO, "Slide the throttle up");
		help.helpHand = Go ("HelpHand", imp.GameHelpGO);
		help.gamehelpHandFake = Go ("HelpHandFake", imp.GameHelpGO);
		help.FlightText = Panel ("FlightText", imp.GameHelpGO, "Take off!");
		// The brake button hides once the jet is airborne, which ends the help.
		help.breakBtn = brake;
		// The slider value is ignored; each change just calls sliderSwipe.
		throttle.onValueChanged.AddListener (v => help.sliderSwipe ());

		// Bullets and missiles the launchers fire.
		GameObject shot = Go ("JetBullet"), rocket = Go ("Rocket"), guided = Go ("GuidedMissile");
		foreach (GameObject p in new[] { shot, rocket, guided }) {
			// Each projectile gets a forward velocity of 200 on z before Prefab takes it out of
			// the scene, so the launchers keep these as their templates.
			p.AddComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 200);
			Prefab (p);
		}

		imp.AllJets = new GameObject[jetNames.Length];
		for (int i = 0; i < jetNames.Length; i++) {
			// Only the selected jet is shown (ImpFunctions_jet) and so tagged Player when found.
			GameObject j = imp.AllJets[i] = At (Off (jetNames[i]), 0, 5, 0);
			j.tag = "Player";
			j.AddComponent<Rigidbody> ();
			j.AddComponent<AudioSource> ();
			JetController c = j.AddComponent<JetController> ();
			c.UpperY = 300;
			c.speedmax = 1000;
			// The throttle, brake, landing and fire buttons are shared objects, so every jet
			// refers to the same UI.
			c.Throtle = throttle;
			c.stablizers = Go ("Stabilizer", j).transform;
			c.LeftAlliron = Go ("LeftAileron", j).transform;
			c.RightAlliron = Go ("RightAileron", j).transform;
			c.Radr = Go ("Rudder", j).transform;
			c.Radr2 = Go ("Rudder2", j).transform;
			c.F16 = j.AddComponent<Animator> ();
			c.Brks = brake;
			c.EngineThrust = Go ("Thrust", j).AddComponent<ParticleSystem> ();
			c.LandGear = Go ("LandingGear", j);
			c.LandingGearSound = c.LandGear.AddComponent<AudioSource> ();
			c.Ftire = Go ("FrontTyre", j);
			c.Rtire = Go ("RightTyre", j);
			c.Ltire = Go ("LeftTyre", j);
			c.LandGearButton = landing;
			c.tyresOn = gearDown;
			c.tyresOff = gearUp;
			c.FireButton = gunBtn;
			c.GFireButton = missileBtn;

			JetFireScript f = j.AddComponent<JetFireScript> ();
			// Fire rates differ per launcher: gun 0.1, rockets 1, guided missiles 2.
			f.gunLauncher = Launcher ("GunLauncher", j, shot, 0.1f);
			f.rocketLauncher = Launcher ("RocketLauncher", j, rocket, 1f);
			f.guidedMissileLauncher = Launcher ("GuidedMissileLauncher", j, guided, 2f);
			j.AddComponent<FireControllerBullet> ().AAR = f.gunLauncher;
			FireControllerASM asm = j.AddComponent<FireControllerASM> ();
			asm.mesileLauncher = f.rocketLauncher;
			// Both sides point at the same rocket launcher transform.
			asm.Leftlauncher = asm.Rightlauncher = f.rocketLauncher.transform;

			CameraSwitch cams = j.AddComponent<CameraSwitch> ();
			cams.cockpitCamera = Go ("CockpitCamera", j);
			cams.cockpitCamera.AddComponent<Camera> ();
			// Only the outside camera gets the MainCamera tag; the cockpit camera is untagged.
			cams.outsideCamera = Go ("OutsideCamera", j, "MainCamera");
			cams.outsideCamera.AddComponent<Camera> ();

			FuelDecreaser fuelUse = j.AddComponent<FuelDecreaser> ();
			fuelUse.slider = throttle;
			fuelUse.timeToEndMission = 180;
			fuelUse.impgo = imp.gameObject;
			fuelUse.fuelImage = fuel;
			fuelUse.buttonHider = hider;
			fuelUse.HealthBlinker = lowFuel;
			fuelUse.FuelBeep = beep;
		}
	}

	/// <summary>
	/// Makes a child of jet holding a WeaponLauncher that fires the given prefab at the given rate.
	/// </summary>
	static WeaponLauncher Launcher (string name, GameObject jet, GameObject missile, float rate) {
		WeaponLauncher w = Add<WeaponLauncher> (name, jet);
		w.Missile = missile;
		w.FireRate = rate;
		return w;
	}
}
