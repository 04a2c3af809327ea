/*
 * Tests the ops selection screen and the MiddleEastScene it loads. Ops builds a SniperOpsManager
 * with ten op buttons, music objects and a loading bar. MiddleEast is the scene builder: it makes
 * eight inactive level objects and an inactive environment, and counts its runs in builds. Tests
 * seed LevelLoadNow and AllLevelsClear, then check which single button or level is shown and what
 * AllLevelsClear becomes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job07_OpsSelection : EngineTest
{
	/// <summary>
	/// Counts scene builds, so NextLevelClickLoadsOnce can tell whether a second click loaded the
	/// scene again.
	/// </summary>
	int builds;
	GameObject[] levels;

	void MiddleEast()
	{
		builds++;
		levels = new GameObject[8];
		for (int i = 0; i < 8; i++) { levels[i] = Make("Ops" + (i + 1)); levels[i].SetActive(false); }
		Add<LoadLevelManager>("LevelManager").Levels = levels;
		GameObject env = Make("Env"); env.SetActive(false);
		Add<LevelManagerActivator>("Activator").AllLevels = new[] { env };
	}

	SniperOpsManager Ops()
	{
		SniperOpsManager m = Add<SniperOpsManager>("OpsManager");
		m.AllLevelButtons = new GameObject[10];
		for (int i = 0; i < 10; i++) m.AllLevelButtons[i] = Make("OP" + (i + 1));
		m.BGmusicGO = Make("Music"); m.loadingClickMusic = Make("ClickMusic");
		m.BGmusicGO.SetActive(false); m.loadingClickMusic.SetActive(false);
		m.LoadingBar = Add<Image>("LoadingBar");
		return m;
	}

	[Fact]
	public void FirstRunShowsOp1AndLoadingItActivatesItsLevel()
	{
		Engine.Register("MiddleEastScene", MiddleEast);
		PlayerPrefs.SetString("MusicOn", "True");
		SniperOpsManager m = Ops();
		// The clickable button is parented under OP1, the first op object.
		ButtonObject("OP1Btn", () => m.OP1Load()).transform.parent = m.AllLevelButtons[0].transform;
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("AllLevelsClear"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelLoadNow"));
		Assert.True(m.BGmusicGO.activeSelf && m.AllLevelButtons[0].activeSelf && !m.AllLevelButtons[1].activeSelf);
		Click("OP1Btn");
		Assert.True(m.loadingClickMusic.activeSelf);
		Assert.Equal("False", PlayerPrefs.GetString("FirstTimeInstall"));
		Engine.Step(2);
		// Two steps into loading, the bar reads 0.3.
		Assert.Equal(0.3f, m.LoadingBar.fillAmount, 3);
		Engine.Step(2);
		Assert.Equal("MiddleEastScene", Application.loadedLevelName);
		Engine.Step();
		Assert.True(levels[0].activeSelf && !levels[1].activeSelf && GameObject.Find("Env") != null);
	}

	[Theory]
	[InlineData(3, 0)]
	[InlineData(5, 1)]
	[InlineData(7, 2)]
	[InlineData(10, 2)]
	public void OnlyTheCurrentOpShowsAndLateOpsMarkAllLevelsClear(int now, int clear)
	{
		PlayerPrefs.SetInt("AllLevelsClear", 0); PlayerPrefs.SetInt("LevelLoadNow", now);
		SniperOpsManager m = Ops();
		Engine.Step();
		Assert.Equal(clear, PlayerPrefs.GetInt("AllLevelsClear"));
		// Only button now - 1 is active, so now = 7 shows OP7 alone.
		for (int i = 0; i < 10; i++) Assert.Equal(i == now - 1, m.AllLevelButtons[i].activeSelf);
		Assert.False(m.BGmusicGO.activeSelf);
	}

	[Theory]
	[InlineData(3, 0, 3)]
	[InlineData(6, 1, 6)]
	[InlineData(8, 2, 8)]
	[InlineData(9, 3, 8)]
	[InlineData(0, 0, 1)]
	public void MiddleEastActivatesTheLoadedLevelAndSetsAllLevelsClear(int now, int clear, int active)
	{
		PlayerPrefs.SetInt("AllLevelsClear", 0); PlayerPrefs.SetInt("LevelLoadNow", now);
		Engine.Load("MiddleEastScene", MiddleEast);
		Engine.Step();
		Assert.Equal(clear, PlayerPrefs.GetInt("AllLevelsClear"));
		for (int i = 0; i < 8; i++) Assert.Equal(i == active - 1, levels[i].activeSelf);
	}

	[Fact]
	public void NextLevelClickLoadsOnce()
	{
		PlayerPrefs.SetInt("LevelLoadNow", 2);
		Engine.Load("MiddleEastScene", MiddleEast);
		Engine.Step();
		LoadLevelManager lm = GameObject.Find("LevelManager").GetComponent<LoadLevelManager>();
		lm.NextLevelClick();
		Engine.Step();
		lm.NextLevelClick();
		Engine.Step(3);
		// Load counts one build, and the two clicks may add only one more, for 2.
		Assert.Equal(2, builds);
	}
}
