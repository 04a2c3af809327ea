/*
 * Drives the SelectionLevel carousel with taps at fixed screen points, checking its opening
 * mission, arrow limits, lock icons, loading progress and the Store on back or Escape. Carousel
 * lays nine images 16 units apart along x, each with a Lock child. The static imageCount and
 * isFirstTimeMenuLoaded carry the chosen mission across scene loads, so the constructor resets
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job05_MissionCarousel : EngineTest
{
	SelectionLevel c;
	Transform[] images = new Transform[9];

	public Job05_MissionCarousel() { SelectionLevel.imageCount = 1; SelectionLevel.isFirstTimeMenuLoaded = true; }

	void Carousel()
	{
		Make("Camera", null, "MainCamera").AddComponent<Camera>();
		c = Add<SelectionLevel>("Carousel"); c.gameObject.AddComponent<AudioSource>();
		for (int i = 0; i < 9; i++) { images[i] = Make("Image" + (i + 1)).transform; images[i].position = new Vector3(16 * i, 0, 0); Make("Lock", images[i].gameObject); }
		c.image1 = images[0]; c.image2 = images[1]; c.image3 = images[2]; c.image4 = images[3]; c.image5 = images[4];
		c.image6 = images[5]; c.image7 = images[6]; c.image8 = images[7]; c.image9 = images[8];
		c.myskin = new GUISkin(); c.myskin.customStyles = new GUIStyle[5]; for (int i = 0; i < 5; i++) c.myskin.customStyles[i] = new GUIStyle();
		c.TextObj = TextObject("Brief").gameObject; c.TextMisObj = TextObject("Title").gameObject;
		c.LoadingTexture = Make("LoadingTex"); c.LoadingGOFull = Make("Loading"); c.LoadingTexture.SetActive(false); c.LoadingGOFull.SetActive(false);
		c.Loadingtext = TextObject("Percent"); c.LoadingBar = Add<Image>("Bar"); c.BGMusicGO = Make("Music");
		c.mainCanvasText1 = Make("Text1"); c.mainCanvasText2 = Make("Text2"); c.major = Make("Major");
	}

	static string Title { get { return GameObject.Find("Title").GetComponent<Text>().text; } }
	/// <summary>
	/// These taps hit the carousel's next, previous and play points; each helper adds the steps the
	/// tests need before reading the result.
	/// </summary>
	static void Next() { Engine.Tap(1184, 404); Engine.Step(2); }
	static void Prev() { Engine.Tap(96, 404); Engine.Step(2); }
	static void Play() { Engine.Tap(1164, 103); Engine.Step(); }

	[Fact]
	public void OpensPastTheLastClearedMissionBrowsesAndPlaysAnUnlockedOne()
	{
		Engine.Register("Level3", () => { });
		PlayerPrefs.SetString("level1Clear", "true"); PlayerPrefs.SetString("level2Clear", "true");
		Carousel();
		Engine.Step();
		// With levels 1 and 2 cleared it opens on mission 3, one past the highest cleared.
		Assert.Equal(3, SelectionLevel.imageCount);
		Assert.Equal("Mission 3:", Title);
		Engine.Run(1f);
		// After a second the carousel has moved to x = 16 + 16 = 32, the x of the third image.
		Assert.Equal(images[1].position.x + 16, c.transform.position.x, 1);
		Next();
		Assert.Equal("Mission 4:", Title);
		Assert.True(images[3].GetChild(0).gameObject.activeSelf);
		Play();
		// Mission 4's lock is on, so Play starts no loading.
		Assert.False(c.LoadingGOFull.activeSelf);
		Prev();
		Assert.Equal("Mission 3:", Title);
		Assert.StartsWith("Enemy forces have occupied a village", GameObject.Find("Brief").GetComponent<Text>().text);
		Assert.False(images[2].GetChild(0).gameObject.activeSelf);
		Play();
		Assert.True(c.LoadingGOFull.activeSelf && c.LoadingTexture.activeSelf && !c.major.activeSelf && !c.mainCanvasText1.activeSelf);
		// While loading, Escape and the previous arrow are ignored; Play's one step plus Prev's
		// two make three, which show 60%, and the next one loads Level3.
		Engine.PressKey(KeyCode.Escape); Prev();
		Assert.Equal(3, SelectionLevel.imageCount);
		Assert.Equal("60%", c.Loadingtext.text);
		Assert.Equal(0.6f, c.LoadingBar.rectTransform.localScale.x, 3);
		Engine.Step();
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void OpeningFollowsTheHighestClearedLevelOnlyOncePerRun()
	{
		PlayerPrefs.SetString("level5Clear", "true");
		Carousel(); Engine.Step();
		Assert.Equal(6, SelectionLevel.imageCount);
		SelectionLevel.imageCount = 2;
		PlayerPrefs.SetString("level8Clear", "true");
		Engine.Load("MissionSelection", Carousel); Engine.Step();
		// isFirstTimeMenuLoaded was spent by the first load, so the reload keeps the imageCount of
		// 2 despite level 8 being cleared; this title has a space before the colon.
		Assert.Equal(2, SelectionLevel.imageCount);
		Assert.Equal("Mission 2 :", Title);
		Assert.True(images[1].GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ArrowsStayWithinOneToNineAndMissionOneIsAlwaysPlayable()
	{
		Engine.Register("Level1", () => { });
		SelectionLevel.isFirstTimeMenuLoaded = false; SelectionLevel.imageCount = 9;
		Carousel(); Engine.Step();
		Next();
		Assert.Equal(9, SelectionLevel.imageCount);
		for (int i = 0; i < 8; i++) Prev();
		Assert.Equal(1, SelectionLevel.imageCount);
		Prev();
		Assert.Equal(1, SelectionLevel.imageCount);
		// Mission 1 shows no lock even with nothing cleared, while mission 2 is locked.
		Assert.True(!images[0].GetChild(0).gameObject.activeSelf && images[1].GetChild(0).gameObject.activeSelf);
		Play(); Engine.Step(4);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonAndEscapeLoadTheStore()
	{
		Engine.Register("Store", () => { });
		Carousel(); Engine.Step();
		// The tap at (48, 654) is the back control.
		Engine.Tap(48, 654); Engine.Step(2);
		Assert.Equal("Store", Application.loadedLevelName);
		Engine.Load("MissionSelection", Carousel); Engine.Step();
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.Equal("Store", Application.loadedLevelName);
	}
}
