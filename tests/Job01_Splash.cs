/*
 * Checks the splash chain's timing: each splash script switches on an inactive fade object about a
 * second before it loads the next registered scene, and each assert pins a change between two
 * elapsed totals.
 */
using UnityEngine;
using Xunit;

public class Job01_Splash : EngineTest
{
	static GameObject Fade(string name) { GameObject f = Make(name); f.SetActive(false); return f; }

	[Fact]
	public void SplashFadesAndLoadsSplashScreenWhichFadesAndLoadsTheMenu()
	{
		GameObject fade = null;
		// The SplashScreen builder reassigns fade, so once that scene loads the remaining asserts
		// follow its FadeOut object rather than the first FadeIn.
		Engine.Register("SplashScreen", () => { fade = Fade("FadeOut"); Add<SplashScreen>("Splash").fadeOutGO = fade; });
		Engine.Register("MainMenu_New_backup", () => { });
		Engine.Load("Splash", () => { fade = Fade("FadeIn"); Add<QuatanorSplash>("Splash").fadeInGO = fade; });
		// Elapsed totals: at 10.9 s the fade is still off, at 11.1 s it is on, at 12.0 s Splash is
		// still loaded and by 12.4 s SplashScreen is; the second scene's checks count on from that
		// 12.4 s mark.
		Engine.Run(10.9f);
		Assert.False(fade.activeSelf);
		Engine.Run(0.2f);
		Assert.True(fade.activeSelf);
		Engine.Run(0.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Engine.Run(0.4f);
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Engine.Run(4.3f);
		Assert.False(fade.activeSelf);
		Engine.Run(0.2f);
		Assert.True(fade.activeSelf);
		Engine.Run(0.9f);
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Engine.Run(0.4f);
		Assert.Equal("MainMenu_New_backup", Application.loadedLevelName);
	}

	[Fact]
	public void SplashLoadSceneFadesOneSecondBeforeLoadingItsScene()
	{
		Engine.Register("Next", () => { });
		SplashLoadScene s = Add<SplashLoadScene>("Loader");
		s.loadTimer = 3f; s.SceneName = "Next"; s.faderBlackGO = Fade("Fader");
		Engine.Run(1.9f);
		Assert.False(s.faderBlackGO.activeSelf);
		Engine.Run(0.2f);
		Assert.True(s.faderBlackGO.activeSelf);
		Engine.Run(0.8f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Next", Application.loadedLevelName);
	}
}
