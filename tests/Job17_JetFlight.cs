/*
 * Tests jet flight: starting on the ground or in the air, the HUD readouts and buttons, steering
 * from tilt, axes or joystick, and fuel drain. It also tests the separate weapon, flare and grid
 * scripts. Flight builds one player jet with every public GameObject field filled by reflection,
 * three launchers, two cameras and a fuel component. It then builds an ImpFunctions_jet manager
 * whose second jet entry is the player and whose first is a hidden placeholder. Shots counts scene
 * objects named after a launcher's shot.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job17_JetFlight : EngineTest
{
	JetController jet;
	ImpFunctions_jet imp;
	FuelDecreaser fuel;

	/// <summary>
	/// FireRate is zeroed, so the shot counts asserted below depend only on how often each weapon
	/// is triggered.
	/// </summary>
	static WeaponLauncher Launcher(string name)
	{
		WeaponLauncher l = Add<WeaponLauncher>(name);
		l.Missile = Engine.MakePrefab(Make(name + "Shot"));
		l.FireRate = 0;
		return l;
	}

	static int Shots(string name) { return Engine.SceneObjects().Count(g => g.name == name + "Shot"); }

	/// <summary>
	/// fuelSeconds becomes timeToEndMission. The fuel test passes 2 so the tank empties within its
	/// run.
	/// </summary>
	void Flight(bool airStart, float fuelSeconds = 100)
	{
		PlayerPrefs.SetInt("JetSelected", 1);
		PlayerPrefs.SetString("SoundOn", "True");
		AccelerometerCalibrator.Calliberate();
		GameObject j = Make("F16", null, "Player");
		j.transform.position = new Vector3(0, 50, 0);
		j.AddComponent<Rigidbody>();
		j.AddComponent<AudioSource>();
		jet = j.AddComponent<JetController>();
		jet.AirStart = airStart;
		jet.UpperY = 500;
		jet.speedmax = 1000;
		jet.stablizers = Make("Stab", j).transform;
		jet.LeftAlliron = Make("LA", j).transform;
		jet.RightAlliron = Make("RA", j).transform;
		jet.Radr = Make("R1", j).transform;
		jet.Radr2 = Make("R2", j).transform;
		jet.F16 = j.AddComponent<Animator>();
		jet.EngineThrust = j.AddComponent<ParticleSystem>();
		jet.Throtle = Add<Slider>("Throttle");
		// Every public GameObject field of JetController gets a new active object named after the
		// field. The gear-up marker and the brakes are then hidden as their starting state.
		foreach (FieldInfo f in typeof(JetController).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(jet, Make(f.Name));
		jet.tyresOff.SetActive(false);
		jet.Brks.SetActive(false);
		jet.LandingGearSound = Add<AudioSource>("GearSound");
		jet.LandingGearSound.clip = new AudioClip("gear", 1);
		JetFireScript fire = j.AddComponent<JetFireScript>();
		fire.gunLauncher = Launcher("Gun");
		fire.rocketLauncher = Launcher("Rocket");
		fire.guidedMissileLauncher = Launcher("Guided");
		CameraSwitch cams = j.AddComponent<CameraSwitch>();
		cams.cockpitCamera = Make("Cockpit", j);
		cams.outsideCamera = Make("Outside", j);
		fuel = j.AddComponent<FuelDecreaser>();
		fuel.slider = jet.Throtle;
		fuel.timeToEndMission = fuelSeconds;
		fuel.impgo = Make("Imp");
		fuel.fuelImage = Add<Image>("Fuel");
		foreach (string n in new[] { "buttonHider", "HealthBlinker", "FuelBeep" })
			typeof(FuelDecreaser).GetField(n).SetValue(fuel, Make(n));
		fuel.buttonHider.SetActive(false);
		fuel.HealthBlinker.SetActive(false);
		fuel.FuelBeep.SetActive(false);
		// The player jet starts inactive. With JetSelected set to 1, the tests expect the manager
		// to activate AllJets[1] and leave AllJets[0] off.
		j.SetActive(false);
		imp = Add<ImpFunctions_jet>("GameManager");
		imp.AllJets = new[] { Make("Jet0"), j };
		imp.AllJets[0].SetActive(false);
		imp.jetSpeed = TextObject("Speed");
		imp.jetAltitude = TextObject("Altitude");
		imp.calliberatePanel = Make("CalibratePanel");
		imp.gamePlayPanel = Make("GamePlay");
		imp.GameHelpGO = Make("Help");
		imp.gamePlayPanel.SetActive(false);
		imp.GameHelpGO.SetActive(false);
		ButtonObject("Calibrate", imp.CalliberateBtn);
		ButtonObject("GunBtn", imp.ShootwithGun);
		ButtonObject("RocketBtn", imp.ShootwithRocket);
		ButtonObject("GuidedBtn", imp.ShootwithGuidedMissile);
		ButtonObject("CameraBtn", imp.SwitchCamera);
		ButtonObject("LandingBtn", imp.LandingButton);
		Engine.Step();
	}

	[Fact]
	public void HangarJetFliesFromTheHud()
	{
		Flight(true);
		Assert.True(jet.gameObject.activeSelf);
		Assert.False(imp.AllJets[0].activeSelf);
		// Audio starts paused. Calibrate must unpause it, restore time scale 1 from the forced 0,
		// set the static calibrated flag, and swap the calibrate panel for the gameplay and help
		// panels.
		Assert.True(AudioListener.pause);
		Time.timeScale = 0;
		Click("Calibrate");
		Assert.True(!AudioListener.pause && Time.timeScale == 1 && ImpFunctions_jet.isCalliberated);
		Assert.True(imp.gamePlayPanel.activeSelf && imp.GameHelpGO.activeSelf && !imp.calliberatePanel.activeSelf);
		jet.Throtle.value = 1;
		Engine.Run(2);
		Assert.True(jet.sp > 0);
		// Speed is shown as its integer part plus KN. Altitude reads 50 ft because the jet was
		// placed at y = 50.
		Assert.Equal((int)jet.sp + " KN", imp.jetSpeed.text);
		Assert.Equal("50 ft", imp.jetAltitude.text);
		Assert.True(jet.transform.position.z > 1);
		Assert.True(jet.FireButton.activeSelf && jet.GFireButton.activeSelf);
		Click("GunBtn"); Click("RocketBtn"); Click("GuidedBtn");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Shots("Gun"), Shots("Rocket"), Shots("Guided") });
		Assert.True(Engine.FindAny("Outside").activeSelf && !Engine.FindAny("Cockpit").activeSelf);
		Click("CameraBtn");
		Assert.True(Engine.FindAny("Cockpit").activeSelf && !Engine.FindAny("Outside").activeSelf);
		// The first landing press raises the gear and plays the gear sound. With SoundOn set to
		// False, the second press lowers the gear silently, so only one gear record exists.
		Click("LandingBtn");
		Assert.False(jet.LandGear.activeSelf || jet.Ftire.activeSelf || jet.Rtire.activeSelf || jet.Ltire.activeSelf || jet.tyresOn.activeSelf);
		Assert.True(jet.tyresOff.activeSelf);
		Assert.Contains("Sound gear", Engine.Records);
		PlayerPrefs.SetString("SoundOn", "False");
		Click("LandingBtn");
		Assert.True(jet.LandGear.activeSelf && jet.Ftire.activeSelf && jet.Ltire.activeSelf && jet.tyresOn.activeSelf && !jet.tyresOff.activeSelf);
		Assert.Single(Engine.Records, "Sound gear");
	}

	[Fact]
	public void LandedJetBrakesHidesFireAndTakesOffPast400()
	{
		// On a ground start, the jet must be Landed after Run(4) at full throttle, with brakes
		// shown and fire buttons hidden. Braking through Run(2) must cut speed below half. After
		// Run(14) more it must exceed 400, leave the ground and show the fire buttons.
		Flight(false);
		jet.Throtle.value = 1;
		Engine.Run(4);
		Assert.True(JetController.Landed && jet.Brks.activeSelf);
		Assert.False(jet.FireButton.activeSelf || jet.GFireButton.activeSelf);
		float before = jet.sp;
		imp.startBrake();
		Engine.Run(2);
		Assert.True(jet.sp < before * 0.5f);
		imp.stopBrake();
		Engine.Run(14);
		Assert.False(JetController.Landed || jet.Brks.activeSelf);
		Assert.True(jet.sp > 400 && jet.FireButton.activeSelf && jet.GFireButton.activeSelf);
	}

	/// <summary>
	/// source 0 tilts the device, 1 sets the Horizontal axis on the editor platform, and 2 holds a
	/// touch at 290,150 every step. Each must roll z into 300 to 359 (a negative roll), turn y into
	/// 5 to 180, and bring the jet from 600 back below UpperY 500.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void TiltAxesOrJoystickRollAndTurnTheJet(int source)
	{
		Flight(true);
		jet.transform.position = new Vector3(0, 600, 0);
		jet.joystick = Add<Joystick>("Joystick").transform;
		if (source == 0) Input.acceleration = new Vector3(0.5f, 0, 0);
		if (source == 1) { Application.platform = RuntimePlatform.WindowsEditor; Engine.SetAxis("Horizontal", 1); }
		for (int i = 0; i < 30; i++)
		{
			if (source == 2) Engine.Touch(290, 150, TouchPhase.Stationary, 1);
			Engine.Step();
		}
		Vector3 e = jet.transform.localEulerAngles;
		Assert.InRange(e.z, 300, 359);
		Assert.InRange(e.y, 5, 180);
		Assert.True(jet.transform.position.y < 500);
	}

	[Fact]
	public void FuelDrainsAndEmptyTankTakesTheJetDown()
	{
		// With timeToEndMission 2, the fuel image is half full after Run(1): 1 - 1/2 = 0.5. After
		// 2.5 in total, the buttons are hidden, the warnings show, the jet is disabled with
		// throttle 0, and it has dropped from 50 below 45.
		Flight(true, 2);
		jet.Throtle.value = 1;
		Engine.Run(1);
		Assert.Equal(0.5f, fuel.fuelImage.fillAmount, 1);
		Assert.True(jet.enabled && !fuel.buttonHider.activeSelf);
		Engine.Run(1.5f);
		Assert.True(fuel.buttonHider.activeSelf && fuel.HealthBlinker.activeSelf && fuel.FuelBeep.activeSelf);
		Assert.False(jet.enabled);
		Assert.Equal(0, jet.Throtle.value);
		Assert.True(jet.transform.position.y < 45);
	}

	[Fact]
	public void TouchInTheirAreaOrNAndMKeysFire()
	{
		// Between them, the taps at 1100,600 and 1100,400 fire one gun shot and one missile shot,
		// and the centre tap fires neither. Holding N for four steps then M for three adds four
		// and three shots, giving 5 and 4.
		WeaponLauncher gun = Launcher("Gun"), asm = Launcher("Asm");
		Add<FireControllerBullet>("FireBullet").AAR = gun;
		Add<FireControllerASM>("FireASM").mesileLauncher = asm;
		Engine.Step();
		Engine.Tap(1100, 600);
		Engine.Step(3);
		Engine.Tap(1100, 400);
		Engine.Step(3);
		Engine.Tap(600, 300);
		Engine.Step(3);
		Assert.Equal(new[] { 1, 1 }, new[] { Shots("Gun"), Shots("Asm") });
		Engine.HoldKey(KeyCode.N, true);
		Engine.Step(4);
		Engine.HoldKey(KeyCode.N, false);
		Engine.HoldKey(KeyCode.M, true);
		Engine.Step(3);
		Assert.Equal(new[] { 5, 4 }, new[] { Shots("Gun"), Shots("Asm") });
	}

	[Fact]
	public void FlaresDecoyANearMissileOnly()
	{
		// Only the missile moved in to 60 may trigger the flares. At 90 and 200 they stay off.
		// Once triggered, the near missile is retagged Bullet and the far one keeps its tag. One
		// more Run(1) must switch to the second flare system.
		FlaresActivation f = Add<FlaresActivation>("Jet");
		f.Flares = Add<ParticleSystem>("Flares");
		f.Flares2 = Add<ParticleSystem>("Flares2");
		f.Flares.playOnAwake = false;
		GameObject far = Make("Far", null, "missile"), near = Make("Near", null, "missile");
		near.transform.position = new Vector3(0, 0, 90);
		far.transform.position = new Vector3(0, 0, 200);
		Engine.Step();
		Assert.False(f.Flares.isPlaying);
		near.transform.position = new Vector3(0, 0, 60);
		Engine.Run(2.2f);
		Assert.True(f.Flares.isPlaying);
		Assert.Equal("Bullet", near.tag);
		Assert.Equal("missile", far.tag);
		Engine.Run(1);
		Assert.True(f.Flares2.isPlaying && !f.Flares.isPlaying);
	}

	[Fact]
	public void GridsFlipTheirFillOnEachEnable()
	{
		// Both grid scripts drive the same image. Each re-enable of G1 or G2 must flip fillOrigin
		// between 0 and 1, starting from 0.
		Image img = Add<Image>("Grid");
		Add<GridGlow>("G1").GridTextureGO = img.gameObject;
		Add<GridGlow_jet>("G2").GridTextureGO = img.gameObject;
		GameObject g1 = GameObject.Find("G1");
		Engine.Step();
		Assert.Equal(0, img.fillOrigin);
		g1.SetActive(false);
		g1.SetActive(true);
		Assert.Equal(1, img.fillOrigin);
		GameObject.Find("G2").SetActive(false);
		// GameObject.Find only returns active objects, so the inactive G2 is looked up with
		// FindAny.
		Engine.FindAny("G2").SetActive(true);
		Assert.Equal(0, img.fillOrigin);
	}
}
