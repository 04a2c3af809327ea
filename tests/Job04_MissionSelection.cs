/*
 * Drives NewMissionSelection and its helper scripts: mission buttons, unlock rules read from the
 * levelNClear prefs, the help hand, loading progress and the scene changes on Start, Back and
 * Escape. Selection builds nine missions with matching selectors, sprites and briefs, and the last
 * three tests check the magnifier and the locked and unlocked images on their own.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job04_MissionSelection : EngineTest
{
	NewMissionSelection m;
	GameObject hand;

	void Selection()
	{
		m = Add<NewMissionSelection>("Selection"); m.gameObject.AddComponent<AudioSource>();
		m.selectorsOfLevels = new GameObject[9]; m.missionsLargeSprites = new Sprite[9]; m.missionNoSprites = new Sprite[9]; m.MissionDescriptions = new string[9];
		for (int i = 0; i < 9; i++)
		{
			m.selectorsOfLevels[i] = Make("Selector" + i); m.missionsLargeSprites[i] = new Sprite(); m.missionNoSprites[i] = new Sprite(); m.MissionDescriptions[i] = "Brief " + (i + 1);
			// The name is built inside the loop body so each button's lambda keeps its own
			// mission; the for variable i is shared by every closure and would read 9 when
			// clicked.
			string select = "level" + (i + 1) + "Select";
			ButtonObject("Mission" + (i + 1), () => { m.SendMessage(select); m.MissionSelectorChange(); });
		}
		m.MissionLargeGO = Add<Image>("Large"); m.MissionNo = Add<Image>("No"); m.MissionDescText = TextObject("Desc");
		m.StartButton = ButtonObject("Start", () => m.PlayMission());
		m.LoadingGOFull = Make("Loading"); m.loadingTexture = Make("LoadingTex"); m.LoadingGOFull.SetActive(false); m.loadingTexture.SetActive(false);
		m.Loadingtext = TextObject("Percent"); m.LoadingBar = Add<Image>("Bar"); m.MajorGO = Make("Major"); m.BGMusicGO = Make("Music");
		hand = Make("Hand"); hand.SetActive(false);
		Add<MissionSelectionHelp>("Help").HelpHand = hand;
	}

	[Fact]
	public void ChoosingAnUnlockedMissionShowsItAndPlayLoadsItWithProgress()
	{
		Engine.Register("Level2", () => { });
		PlayerPrefs.SetString("SoundOn", "True"); PlayerPrefs.SetString("level1Clear", "true");
		Selection();
		Engine.Step();
		Assert.True(hand.activeSelf && m.selectorsOfLevels[0].activeSelf && !m.selectorsOfLevels[1].activeSelf);
		Click("Mission2");
		Engine.Step();
		Assert.False(hand.activeSelf);
		Assert.True(m.selectorsOfLevels[1].activeSelf && !m.selectorsOfLevels[0].activeSelf);
		Assert.Same(m.missionsLargeSprites[1], m.MissionLargeGO.sprite);
		Assert.Same(m.missionNoSprites[1], m.MissionNo.sprite);
		Assert.Equal("Brief 2", m.MissionDescText.text);
		Click("Start");
		Assert.True(m.LoadingGOFull.activeSelf && m.loadingTexture.activeSelf && !m.MajorGO.activeSelf && !m.StartButton.gameObject.activeSelf);
		int sounds = Engine.Records.Count;
		// Repeated Play, Back and Escape during loading must add no sound and not leave the scene:
		// three steps show 60% and a 0.6 bar, and the fourth loads Level2.
		m.PlayMission(); m.BackClicked();
		Engine.PressKey(KeyCode.Escape);
		Engine.Step(3);
		Assert.Equal("60%", m.Loadingtext.text);
		Assert.Equal(0.6f, m.LoadingBar.rectTransform.localScale.x, 3);
		Assert.Equal(sounds, Engine.Records.Count);
		Engine.Step();
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void MissionNNeedsLevelNMinus1ClearedAsLowercaseTrue()
	{
		// Mission n needs level n-1 cleared as lowercase "true": level1Clear is "True", so
		// Mission2 stays locked, Missions 3 to 5 open from levels 2 to 4, and 6 to 9 stay locked.
		for (int i = 2; i <= 4; i++) PlayerPrefs.SetString("level" + i + "Clear", "true");
		PlayerPrefs.SetString("level1Clear", "True");
		Selection(); Engine.Step();
		for (int n = 2; n <= 9; n++)
		{
			Click("Mission1");
			Assert.True(m.StartButton.interactable);
			Click("Mission" + n);
			Assert.Equal(n > 2 && n <= 5, m.StartButton.interactable);
		}
		// The loop ends on the locked Mission9, so the non-interactable Start takes no click and
		// starts no loading.
		Assert.False(Engine.Click(m.StartButton.gameObject));
		Assert.False(m.LoadingGOFull.activeSelf);
		Assert.Equal("True", PlayerPrefs.GetString("MissionHelpDone"));
	}

	[Fact]
	public void BackAndEscapeLoadTheStoreAndASeenHelpStaysOff()
	{
		Engine.Register("Store", () => { });
		PlayerPrefs.SetString("MissionHelpDone", "True");
		Selection(); Engine.Step();
		// With the help already done, the hand stays off and the Help object is no longer found.
		Assert.False(hand.activeSelf || GameObject.Find("Help"));
		m.BackClicked(); Engine.Step();
		Assert.Equal("Store", Application.loadedLevelName);
		Engine.Load("MissionSelection", Selection); Engine.Step();
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void MagnifierShowsTheLevelImageAndCloses()
	{
		MagnifierController g = Add<MagnifierController>("Magnifier");
		g.LevelImage = Make("LevelImage"); g.LevelImage.AddComponent<Image>().sprite = new Sprite();
		g.MagnifierScreen = Make("Screen"); g.MagnifierScreen.AddComponent<Image>();
		g.magnifierBackupPlane = Make("Backup"); g.fakeCross = Make("Cross"); g.blurSheetGO = Make("Blur");
		GameObject[] shown = { g.MagnifierScreen, g.magnifierBackupPlane, g.fakeCross, g.blurSheetGO };
		foreach (GameObject o in shown) o.SetActive(false);
		// Opening copies the level image's sprite onto the magnifier screen and shows all four
		// objects; the cross hides them again.
		g.MagnifierClicked();
		Assert.Same(g.LevelImage.GetComponent<Image>().sprite, g.MagnifierScreen.GetComponent<Image>().sprite);
		Assert.All(shown, o => Assert.True(o.activeSelf));
		g.MagnifierCrossClicked();
		Assert.All(shown, o => Assert.False(o.activeSelf));
	}

	[Fact]
	public void ClearedLevelsShowTheirUnlockedImages()
	{
		PlayerPrefs.SetString("level1Clear", "true"); PlayerPrefs.SetString("level3Clear", "true");
		UnlockedMissionImageSelector u = Add<UnlockedMissionImageSelector>("Images");
		u.lockedImageGO = new GameObject[4]; u.unlockedImageGO = new GameObject[4];
		for (int i = 0; i < 4; i++) { u.lockedImageGO[i] = Make("Locked" + i); u.unlockedImageGO[i] = Make("Open" + i); u.unlockedImageGO[i].SetActive(false); }
		Engine.Step();
		// Image i follows level i+1: levels 1 and 3 cleared unlock indices 0 and 2, which also
		// hide their locked images.
		for (int i = 0; i < 4; i++) Assert.Equal(i == 0 || i == 2, u.unlockedImageGO[i].activeSelf && !u.lockedImageGO[i].activeSelf);
		Assert.True(u.lockedImageGO[1].activeSelf && u.lockedImageGO[3].activeSelf);
	}
}
