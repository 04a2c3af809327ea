/*
 * Tests level start-up. OnStartInitializations undoes the paused state, LevelSpecificWorks places
 * the sniper and air camera and fills the briefing, and GunActivator and EnvironmentLooks each
 * leave one gun and one look active. Briefing builds the shared Text with a TyperEffectLevel3,
 * plus the LevelSpecificWorks that supplies its first message; voice prompts and binocular music
 * start inactive. Engine.Run advances time, so the tests can check how much text has been typed at
 * each point.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job08_LevelStart : EngineTest
{
	/// <summary>
	/// Returns an object that is already inactive, so a later successful Find shows that the code
	/// under test switched it on.
	/// </summary>
	static GameObject Off(string name) { GameObject go = Make(name); go.SetActive(false); return go; }
	static GameObject At(string name, Vector3 p, float yaw = 0)
	{
		GameObject go = Make(name);
		go.transform.position = p; go.transform.eulerAngles = new Vector3(0, yaw, 0);
		return go;
	}

	// A briefing typed by TyperEffectLevel3 and the level works that fill its first part.
	TyperEffectLevel3 Briefing()
	{
		Text brief = TextObject("Briefing");
		TyperEffectLevel3 t = brief.gameObject.AddComponent<TyperEffectLevel3>();
		// Cases below: with no language set, message1 becomes MissionText; Chinese uses the
		// Chinese text; French keeps "old".
		t.AllText = brief; t.message1 = "old"; t.message2 = "Hide."; t.message3 = "Shoot.";
		t.voicePrompts = new[] { Off("VP0"), Off("VP1"), Off("VP2") };
		t.MusicBGBinocularAnim = Off("BinocMusic");
		LevelSpecificWorks w = Add<LevelSpecificWorks>("LevelWorks");
		w.ActivateThem = new[] { Off("Enemies") };
		w.Sniper = Make("Sniper"); w.AirCamera = Add<ActionCameraNew>("AirCamera").gameObject;
		w.playerpos = At("PlayerPos", new Vector3(1, 2, 3), 90); w.CameraInitialPosTop = At("CamTop", new Vector3(0, 50, 0));
		w.PlayerPosAerialView = At("Aerial", new Vector3(5, 0, 5));
		w.MissionText = "Go."; w.MissionTextChinese = "走吧"; w.MissionTextGO = brief;
		w.MissionImageGO = Add<Image>("MissionImage"); w.MissionImage = new Sprite();
		return t;
	}

	[Fact]
	public void LevelStartPlacesTheSniperEquipsTheGunAndTypesTheBriefingInParts()
	{
		// GunEquipped 2 should leave only Gun2 active.
		PlayerPrefs.SetString("SoundOn", "True"); PlayerPrefs.SetString("MusicOn", "True"); PlayerPrefs.SetInt("GunEquipped", 2);
		// Starts paused with firstFire set, which the first step must undo.
		FPSInputController.firstFire = true; Time.timeScale = 0; AudioListener.pause = true;
		Add<OnStartInitializations>("Init");
		TyperEffectLevel3 t = Briefing();
		Add<GunActivator>("Guns").allGuns = new[] { Off("Gun0"), Off("Gun1"), Off("Gun2") };
		Add<EnvironmentLooks>("Looks").environmentLooksAll = new[] { Off("Day"), Off("Dusk"), Off("Night") };
		// The bar starts at zero width, and after about 4.5 s its x scale is expected between 0.35
		// and 0.37.
		Transform bar = Add<LoadingBarCode>("Bar").transform; bar.localScale = new Vector3(0, 1, 1);
		Engine.Step();
		Assert.False(FPSInputController.firstFire || AudioListener.pause);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Sniper").transform.position);
		Assert.Equal(90f, GameObject.Find("Sniper").transform.eulerAngles.y, 3);
		Assert.Equal(new Vector3(0, 50, 0), GameObject.Find("AirCamera").transform.position);
		Assert.Same(GameObject.Find("Aerial").transform, GameObject.Find("AirCamera").GetComponent<ActionCameraNew>().target);
		Assert.NotNull(GameObject.Find("Enemies"));
		Assert.NotNull(GameObject.Find("MissionImage").GetComponent<Image>().sprite);
		Assert.True(GameObject.Find("Gun2") && !GameObject.Find("Gun0") && !GameObject.Find("Gun1"));
		Assert.Single(new[] { "Day", "Dusk", "Night" }, n => GameObject.Find(n) != null);
		// After one step, only the first letter of "Go." is typed.
		Assert.Equal("G", t.AllText.text);
		Engine.Run(0.5f);
		Assert.Equal("Go.", t.AllText.text);
		Assert.True(GameObject.Find("VP0") && GameObject.Find("BinocMusic") && !GameObject.Find("VP1"));
		// By 1.5 s the second part, "Hide.", has begun and VP1 is on.
		Engine.Run(1f);
		Assert.StartsWith("H", t.AllText.text);
		Assert.NotNull(GameObject.Find("VP1"));
		Engine.Run(3f);
		Assert.Equal("Shoot.", t.AllText.text);
		Assert.NotNull(GameObject.Find("VP2"));
		Assert.InRange(bar.localScale.x, 0.35f, 0.37f);
	}

	[Theory]
	[InlineData(null, "Go.")]
	[InlineData("Chinese", "走吧")]
	[InlineData("French", "old")]
	public void BriefingFollowsTheLanguageAndIsSilentWithSoundOff(string language, string first)
	{
		// Null leaves m_Language unset, which selects MissionText.
		if (language != null) PlayerPrefs.SetString("m_Language", language);
		TyperEffectLevel3 t = Briefing();
		Engine.Step();
		Assert.Equal(first.Substring(0, 1), t.AllText.text);
		Engine.Run(5f);
		// SoundOn is unset here, so no prompt or music object is switched on, even after five
		// seconds.
		Assert.False(GameObject.Find("VP0") || GameObject.Find("VP1") || GameObject.Find("BinocMusic"));
	}

	[Fact]
	public void OldBriefingShowsOnePartAtATimeAndCloses()
	{
		Text text = TextObject("Briefing");
		TyperEffect t = text.gameObject.AddComponent<TyperEffect>();
		// Even with letterPause 0, the test expects only 15 characters after one second.
		t.AllText = text; t.letterPause = 0; t.canvas = Make("BriefingCanvas");
		Engine.Run(1f);
		Assert.Equal("Officer, you ar", text.text);
		Engine.Run(30f);
		Assert.Equal("The enemy isn't aware of your presence so take your first shot carefully. Good Luck!", text.text);
		// After the last part, the canvas is gone.
		Assert.Null(GameObject.Find("BriefingCanvas"));
	}

	[Fact]
	public void FirstTimeCheckerShowsOnlyOnFirstPlay()
	{
		FirstTimeChecker c = Add<FirstTimeChecker>("Checker"); c.checker = Off("FirstHint");
		Engine.Step();
		Assert.NotNull(GameObject.Find("FirstHint"));
		Engine.Run(2f);
		Assert.Null(GameObject.Find("Checker"));
		// With FirstTime set to False, the new checker and its hint are both absent after one
		// step.
		PlayerPrefs.SetString("FirstTime", "False");
		c = Add<FirstTimeChecker>("Checker2"); c.checker = Off("FirstHint2");
		Engine.Step();
		Assert.Null(GameObject.Find("Checker2") ?? GameObject.Find("FirstHint2"));
	}

	[Fact]
	public void TextFadesInAfterItsDelayAndResetsWhenHidden()
	{
		Text text = TextObject("Hint");
		TextFaderScript f = text.gameObject.AddComponent<TextFaderScript>();
		// Alpha starts at 0 and rises 0.5 per second once the 1 s timer has run, giving about 0.5
		// at 2 s and 1 at 4 s.
		f.TextGO = text.gameObject; f.alphaValStart = 0; f.fadingSpeed = 0.5f; f.timerOfFadeStart = 1;
		Engine.Run(1f);
		Assert.Equal(0f, text.color.a, 3);
		Engine.Run(1f);
		Assert.InRange(text.color.a, 0.4f, 0.55f);
		Engine.Run(2f);
		Assert.InRange(text.color.a, 1f, 1.02f);
		text.gameObject.SetActive(false);
		// Hiding the object resets alpha to 0 at once, without a step.
		Assert.Equal(0f, text.color.a);
	}
}
