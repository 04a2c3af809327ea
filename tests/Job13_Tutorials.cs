/*
 * Drives the two in-game help flows with scripted taps and timed runs, and checks that each help
 * step pauses the game and that only the expected input resumes it. Stopped is the shared check.
 * Paused means time scale 0, the help background shown, audio paused, and the action camera or the
 * player controls off; running means the reverse. The sniper test sets the three fields before
 * calling Stopped or Touch, so those helpers only work inside that test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job13_Tutorials : LevelTest
{
	FPSInputController controls;
	GameObject cam, bg;

	void Stopped(bool stopped)
	{
		Assert.Equal(stopped ? 0 : 1, Time.timeScale);
		Assert.Equal(stopped, bg.activeSelf);
		Assert.Equal(stopped, AudioListener.pause);
		Assert.Equal(!stopped, cam.activeSelf && controls.enabled);
	}
	/// <summary>
	/// Taps, steps twice, then checks the pause state. When resumes is true, the tap must have
	/// closed the current help step.
	/// </summary>
	void Touch(float x, float y, bool resumes)
	{
		Engine.Tap(x, y);
		Engine.Step(2);
		Stopped(!resumes);
	}

	[Fact]
	public void SniperHelpStepsResumeOnTouch()
	{
		controls = Add<FPSInputController>("Player");
		cam = Make("ActionCamera");
		bg = Hidden("HelpBG");
		GamePlayHelp help = Add<GamePlayHelp>("Help");
		help.actionCamera = cam;
		help.helpBG = bg;
		Engine.Run(1.9f);
		Stopped(false);
		Engine.Run(0.2f);
		Stopped(true);
		// A centre tap must not close the first step; only the tap at 1200,350 does. The next step
		// then opens between Run(2.9) and Run(3.1) later.
		Touch(640, 360, false);
		Touch(1200, 350, true);
		Engine.Run(2.9f);
		Stopped(false);
		Engine.Run(0.2f);
		Stopped(true);
		Touch(1200, 350, false);
		Touch(40, 300, true);
		Engine.Run(3.1f);
		Stopped(true);
		Touch(600, 300, true);
		Engine.Run(3.1f);
		// FirstTime stays unset through the last step and a tap at 600,300. Only the tap at
		// 1150,100 stores the string False.
		Assert.False(PlayerPrefs.HasKey("FirstTime"));
		Engine.Tap(600, 300);
		Engine.Step(2);
		Assert.False(PlayerPrefs.HasKey("FirstTime"));
		Engine.Tap(1150, 100);
		Engine.Step(2);
		Assert.Equal("False", PlayerPrefs.GetString("FirstTime"));
	}

	[Fact]
	public void JetHelpPausesUntilSwipe()
	{
		GameplayHelp h = Add<GameplayHelp>("JetHelp");
		h.gameHelpPanel = Hidden("HelpPanel");
		h.helpHand = Make("HelpHand");
		h.gamehelpHandFake = Make("FakeHand");
		h.FlightText = Hidden("FlightText");
		h.breakBtn = Make("BreakBtn");
		Add<Slider>("Throttle").onValueChanged.AddListener(v => h.sliderSwipe());
		Engine.Run(0.9f);
		Assert.False(h.gameHelpPanel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(h.gameHelpPanel.activeSelf && Time.timeScale == 0);
		GameObject.Find("Throttle").GetComponent<Slider>().value = 0.5f;
		Assert.True(Time.timeScale == 1 && !h.helpHand.activeSelf && !h.gamehelpHandFake.activeSelf);
		Engine.Run(3.9f);
		Assert.False(h.FlightText.activeSelf);
		Engine.Run(0.2f);
		Assert.True(h.FlightText.activeSelf);
		Assert.False(PlayerPrefs.HasKey("HelpDelivered"));
		h.breakBtn.SetActive(false);
		Engine.Step();
		Assert.False(h.FlightText.activeSelf || h.gameHelpPanel.activeSelf);
		Assert.Equal("True", PlayerPrefs.GetString("HelpDelivered"));
	}
}
