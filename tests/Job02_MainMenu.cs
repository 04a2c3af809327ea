/*
 * Drives the main menu scripts through scene loads, prefs and simulated input, and checks the
 * panels, icons, sounds, ads and shares they produce. Two menus are covered: MenuController, built
 * by Menu either directly or as the registered scene builder, and the older menu class, built by
 * Old. HeroAnimationHandler's stand-then-idle sequence is checked on its own. Static flags and the
 * ad and share lists outlive a scene, so the constructor sets them back before each test.
 */
using UnityEngine;
using Xunit;

public class Job02_MainMenu : EngineTest
{
	MenuController m;

	/// <summary>
	/// Tests run one at a time under the assembly setting, so setting these statics here gives each
	/// test callAdmobInt true, a first game start and empty ad and share lists.
	/// </summary>
	public Job02_MainMenu() { MenuController.callAdmobInt = true; menu.firstTimeGameStart = true; AdsManager.shown.Clear(); SocialNetworks.shared.Clear(); }

	static GameObject Icon(string name) { GameObject g = Make(name); g.AddComponent<Animator>(); return g; }

	/// <summary>
	/// Every panel except Main starts inactive, and FadeOutGO starts active while FadeInGO does
	/// not, so the asserts can tell which ones the controller switched; used as a registered
	/// builder it reassigns m on each load.
	/// </summary>
	void Menu()
	{
		m = Add<MenuController>("MenuController");
		m.gameObject.AddComponent<AudioSource>();
		m.buttonClick = new AudioClip("click", 0.1f);
		m.mainMenuPanel = Make("Main"); m.settingPanel = Make("Setting"); m.infoPanel = Make("InfoPanel");
		m.ExitPanel = Make("Exit"); m.HeroGO = Make("Hero"); m.removeAdConfirmationDialogue = Make("NoAds");
		m.settingPanel.SetActive(false); m.infoPanel.SetActive(false); m.ExitPanel.SetActive(false); m.removeAdConfirmationDialogue.SetActive(false);
		m.lineUpGO = Icon("LineUp"); m.lineDownGO = Icon("LineDown"); m.settingText = Icon("SettingText");
		m.forFaderAnimationGO = new[] { Icon("Fader") };
		m.SoundOnGO = Icon("SoundOn"); m.SoundOffGO = Icon("SoundOff"); m.MusicOnGO = Icon("MusicOn"); m.MusicOffGO = Icon("MusicOff");
		m.BGMusicGO = Make("BGMusic"); m.BGMusicGO.AddComponent<AudioSource>();
		m.TransitionSoundsetting = Make("TransSetting"); m.TransitionSoundexit = Make("TransExit");
		m.FadeOutGO = Make("FadeOut"); m.FadeInGO = Make("FadeIn"); m.FadeInGO.SetActive(false);
		ButtonObject("Play", m.PlayClicked);
	}

	[Fact]
	public void FirstLaunchStoresDefaultsAndPlayLoadsTheStoreWithOneInterstitial()
	{
		Engine.Register("Store", () => { });
		Engine.Register("MainMenu_New_backup", Menu);
		Engine.Load("MainMenu_New_backup");
		// One step runs the controller's start-up: on empty prefs it writes the three defaults and
		// shows a single banner.
		Engine.Step();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("AdsFree"));
		Assert.True(m.SoundOnGO.activeSelf && !m.SoundOffGO.activeSelf && m.BGMusicGO.activeSelf);
		Assert.Equal(new[] { "banner" }, AdsManager.shown);
		Engine.Run(1.1f);
		Assert.False(m.FadeOutGO.activeSelf);
		Click("Play");
		Assert.True(m.FadeInGO.activeSelf);
		Assert.Contains("Sound click", Engine.Records);
		// The scene changes between 0.9 and 1.1 s after the click, and the interstitial is
		// recorded with that load.
		Engine.Run(0.9f);
		Assert.Equal("MainMenu_New_backup", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Store", Application.loadedLevelName);
		Assert.Equal(new[] { "banner", "admob interstitial" }, AdsManager.shown);
		Engine.Load("MainMenu_New_backup");
		Engine.Step();
		// After the reload the menu shows its banner again, but LoadStore adds no second
		// interstitial within the same run.
		m.LoadStore();
		Assert.Equal(new[] { "banner", "admob interstitial", "banner" }, AdsManager.shown);
	}

	[Fact]
	public void TogglesFlipIconsMusicAndPrefsAndStoredChoicesAreKept()
	{
		Menu(); Engine.Step();
		m.ToggleSound(); m.ToggleMusic();
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.True(!m.SoundOnGO.activeSelf && m.SoundOffGO.activeSelf && !m.TransitionSoundsetting.activeSelf);
		Assert.True(!m.MusicOnGO.activeSelf && m.MusicOffGO.activeSelf);
		Assert.False(m.BGMusicGO.GetComponent<AudioSource>().enabled);
		// One record across both toggles; the check after turning sound back on shows that this
		// toggle adds none either.
		Assert.Single(Engine.Records);
		m.ToggleSound();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(m.SoundOnGO.activeSelf && !m.SoundOffGO.activeSelf);
		Assert.Single(Engine.Records);
		// A fresh engine with stored choices, sound and music off and ads removed, which the
		// rebuilt menu must keep instead of writing defaults.
		Engine.Reset(); AdsManager.shown.Clear();
		Engine.Register("Store", () => { });
		PlayerPrefs.SetString("SoundOn", "False"); PlayerPrefs.SetString("MusicOn", "False"); PlayerPrefs.SetString("AdsFree", "True");
		Menu(); Engine.Step();
		m.LoadStore();
		// With AdsFree stored as True neither a start-up banner nor an interstitial appears.
		Assert.Empty(AdsManager.shown);
		Assert.True(!m.SoundOnGO.activeSelf && m.SoundOffGO.activeSelf && !m.MusicOnGO.activeSelf && m.MusicOffGO.activeSelf);
		Assert.False(m.BGMusicGO.activeSelf || m.TransitionSoundexit.activeSelf);
		m.ToggleMusic();
		Assert.True(m.BGMusicGO.activeSelf && m.BGMusicGO.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void EscapeWalksBetweenPanels()
	{
		// Escape walks back one level at a time: exit panel and main swap, info returns to
		// settings and settings to main; ExitDialogueShow then NoQuit also ends on main.
		Menu(); Engine.Step();
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.True(m.ExitPanel.activeSelf && !m.mainMenuPanel.activeSelf && !m.HeroGO.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.True(!m.ExitPanel.activeSelf && m.mainMenuPanel.activeSelf && m.HeroGO.activeSelf);
		m.settingsClicked();
		Assert.True(m.settingPanel.activeSelf && !m.mainMenuPanel.activeSelf && !m.HeroGO.activeSelf);
		m.infoClicked();
		Assert.True(m.infoPanel.activeSelf && !m.settingPanel.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.True(m.settingPanel.activeSelf && !m.infoPanel.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.True(!m.settingPanel.activeSelf && m.mainMenuPanel.activeSelf && m.HeroGO.activeSelf);
		m.ExitDialogueShow(); m.NoQuit();
		Assert.True(m.mainMenuPanel.activeSelf && !m.ExitPanel.activeSelf);
	}

	[Fact]
	public void OutsideLinksRemoveAdsDialogueAndQuit()
	{
		Menu(); Engine.Step();
		m.MoreAppsClicked(); m.ShareClicked();
		// MoreApps leaves an OpenURL record; sharing adds exactly one entry, holding a store page
		// link.
		Assert.Contains(Engine.Records, r => r.StartsWith("OpenURL "));
		Assert.Single(SocialNetworks.shared);
		Assert.Contains("play.google.com/store/apps/details?id=", SocialNetworks.shared[0]);
		m.RemoveAdConfirmation();
		Assert.True(m.removeAdConfirmationDialogue.activeSelf);
		m.RemoveAdCancel();
		Assert.False(m.removeAdConfirmationDialogue.activeSelf);
		m.YesQuit();
		Assert.Equal("Quit", Engine.Records[Engine.Records.Count - 1]);
	}

	[Fact]
	public void HeroStandsUpOnceThenIdles()
	{
		HeroAnimationHandler.firstTimeInMenu = true;
		// Stand lasts two seconds and does not loop, so after 2.1 s the handler has moved on to
		// the looping Idle, which it plays at speed 0.6.
		AnimationClip stand = new AnimationClip("Stand", 2f, false), idle = new AnimationClip("Idle", 1f, true);
		HeroAnimationHandler h = Add<HeroAnimationHandler>("Handler");
		Animation a = Make("Hero").AddComponent<Animation>(); a.clips = new[] { stand, idle };
		h.HeroGO = a.gameObject; h.HeroFromSitToStandAnim = stand; h.HeroIdleAnim = idle;
		Engine.Step();
		Assert.True(a.IsPlaying("Stand") && !a.IsPlaying("Idle"));
		Engine.Run(2.1f);
		Assert.True(a.IsPlaying("Idle"));
		Assert.Equal(0.6f, a["Idle"].speed);
		// Re-enabling the handler after the Animation is stopped starts Idle straight away, and
		// firstTimeInMenu is left false, so Stand plays once per run.
		a.Stop(); h.gameObject.SetActive(false); h.gameObject.SetActive(true);
		Assert.True(a.IsPlaying("Idle") && !HeroAnimationHandler.firstTimeInMenu);
	}

	static menu Old()
	{
		menu o = Add<menu>("OldMenu"); o.gameObject.AddComponent<AudioSource>();
		o.NormalCanvas = Make("Normal"); o.loadingTex = Make("Loading"); o.exitDialogueCanvas = Make("Exit"); o.informationCanvas = Make("InfoCanvas");
		o.SoundOnGO = Make("SOn"); o.SoundOffGO = Make("SOff"); o.MusicOnGO = Make("MOn"); o.MusicOffGO = Make("MOff");
		o.BGMusicGO = Make("Music"); o.swipeGO = Make("Swipe"); o.moreAppsGO = Make("More"); o.shareGO = Make("Share"); o.InfoGO = Make("InfoBtn"); o.adsGO = Make("Ads");
		// Among the canvases only loadingTex starts active, the state the first-start test expects
		// for the first five seconds.
		o.NormalCanvas.SetActive(false); o.exitDialogueCanvas.SetActive(false); o.informationCanvas.SetActive(false);
		return o;
	}

	[Fact]
	public void OldMenuLoadsForFiveSecondsThenPlayLoadsMissionSelection()
	{
		Engine.Register("MissionSelection", () => { });
		SelectionLevel.imageCount = 5;
		menu o = Old();
		Engine.Step();
		Assert.Equal("False", PlayerPrefs.GetString("AdsFree"));
		// Escape during the load screen is ignored: at 4.8 s the loading image is still up and no
		// exit dialogue has opened, and by 5.1 s the normal canvas has replaced it.
		Engine.PressKey(KeyCode.Escape); Engine.Run(4.8f);
		Assert.True(o.loadingTex.activeSelf && !o.NormalCanvas.activeSelf && !o.exitDialogueCanvas.activeSelf);
		Engine.Run(0.3f);
		Assert.True(!o.loadingTex.activeSelf && o.NormalCanvas.activeSelf);
		o.PlayClicked(); Engine.Step();
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		// PlayClicked sets SelectionLevel.imageCount back to 1 from the 5 set above.
		Assert.Equal(1, SelectionLevel.imageCount);
	}

	[Fact]
	public void OldMenuEscapeToggleInfoAndStoreButton()
	{
		Engine.Register("Store", () => { });
		// With firstTimeGameStart false there is no load screen, so NormalCanvas is active after
		// one step.
		menu.firstTimeGameStart = false;
		menu o = Old();
		Engine.Step();
		Assert.True(o.NormalCanvas.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.True(o.exitDialogueCanvas.activeSelf && !o.NormalCanvas.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.True(!o.exitDialogueCanvas.activeSelf && o.NormalCanvas.activeSelf);
		o.InfoClicked();
		Assert.True(o.informationCanvas.activeSelf && !o.NormalCanvas.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		// Escape from the info canvas returns to the normal canvas and does not open the exit
		// dialogue.
		Assert.True(!o.informationCanvas.activeSelf && o.NormalCanvas.activeSelf && !o.exitDialogueCanvas.activeSelf);
		o.settingsClicked();
		Assert.True(o.swipeGO.activeSelf && o.adsGO.activeSelf && o.SoundOnGO.activeSelf && !o.SoundOffGO.activeSelf);
		// The first StoreBtnClicked only hides the settings icons; the second one loads Store.
		o.StoreBtnClicked(); Engine.Step();
		Assert.True(!o.swipeGO.activeSelf && !o.adsGO.activeSelf && !o.SoundOnGO.activeSelf);
		Assert.Equal("", Application.loadedLevelName);
		o.StoreBtnClicked(); Engine.Step();
		Assert.Equal("Store", Application.loadedLevelName);
	}
}
