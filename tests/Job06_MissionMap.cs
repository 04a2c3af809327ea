/*
 * Tests the mission map. Map builds the camera, the hidden mission panel and upper layer, the play
 * buttons and a LevelController. Marker adds a LevelSelectorActivator for each level, with three
 * inactive child planes from Plane, and every plane shares one panel, one text and one pair of
 * buttons. Tests seed PlayerPrefs level statuses before the first Engine.Step, which lets each
 * marker pick the plane it shows and move the rotator. Press aims the camera at a marker and
 * clicks a plane, and the asserts read the shared objects. A second Escape press leaves the map
 * for another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job06_MissionMap : EngineTest
{
	/// <summary>
	/// Every LevelPlaneFuncs built by Plane gets these same objects, so a click on any marker shows
	/// up in one panel, text and button pair.
	/// </summary>
	GameObject panel, upper, playOk, playNo, loadingTex, desc, rotator;
	Text text;
	Image screen;
	LevelController ctl;

	void Map()
	{
		// Fixes the mouse point used for click rays, so the ray runs the same way in every test.
		// With the camera at x = 5n, the ray must reach the plane at (5n, 0, 10).
		Input.mousePosition = new Vector3(640, 360, 0);
		// Clears the static left by an earlier test, since the second test expects it to stay
		// empty after a locked plane is pressed.
		LevelController.LevelToBeLoaded = "";
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
		// Both start hidden, so an active panel in an assert can only come from a press.
		panel = Make("MissionPanel"); upper = Make("MapUpperLayer"); panel.SetActive(false); upper.SetActive(false);
		ctl = Add<LevelController>("LevelController");
		playOk = ButtonObject("Play", () => ctl.PlayBtnClicked()).gameObject; playNo = Make("NoPlay");
		loadingTex = Make("Loading"); loadingTex.SetActive(false); desc = Make("Desc");
		text = TextObject("MissionText"); screen = Add<Image>("Screen"); rotator = Make("Rotator");
		// The controller gets the objects the planes open, so Play, CrossClicked and Escape act on
		// the same panel.
		ctl.MissionPanel = panel; ctl.mapUpperLayer = upper; ctl.loadingTex = loadingTex; ctl.missionDescText = desc; ctl.playBtn = playOk;
	}

	void Marker(int n)
	{
		LevelSelectorActivator m = Add<LevelSelectorActivator>("Level" + n);
		m.rotator = rotator;
		// Each plane is named tag plus marker name, such as CurrentMissionLevel1, which is the
		// name the tests pass to GameObject.Find.
		m.currentPlane = Plane(m.gameObject, "CurrentMission"); m.lockedPlane = Plane(m.gameObject, "LockedMission"); m.UnlockedPlane = Plane(m.gameObject, "UnlockedMission");
		// Marker n sits at (5n, 0, 10), and Press puts the camera at (5n, 0, 0), 10 units straight
		// behind it.
		m.transform.position = new Vector3(5 * n, 0, 10);
	}

	GameObject Plane(GameObject m, string tag)
	{
		GameObject p = Make(tag + m.name, m, tag);
		// The collider is what a click ray can hit.
		p.AddComponent<SphereCollider>();
		LevelPlaneFuncs f = p.AddComponent<LevelPlaneFuncs>();
		f.myMissionText = "Text of " + m.name;
		f.MissionPanel = panel; f.MapUpperLayer = upper; f.ClickablePlayBtn = playOk; f.unclickabalePlayBtn = playNo;
		f.missionScreen = screen; f.missionTitle = screen; f.missionText = text;
		// Planes start inactive, and the test expects each marker to switch on only the plane that
		// matches its status.
		p.SetActive(false);
		return p;
	}

	// Aims the mouse ray at marker n, then presses and releases on the plane named.
	void Press(int n, string plane)
	{
		Camera.main.transform.position = new Vector3(5 * n, 0, 0);
		Engine.Step();
		Assert.True(Engine.Click(GameObject.Find(plane)));
	}

	[Fact]
	public void FirstRunCurrentMarkerOpensAndPlayLoadsItsLevel()
	{
		Engine.Register("Level1", () => { });
		Map(); Marker(1); Marker(2);
		Engine.Step();
		// With no statuses stored, the first step writes Current for level1 and Locked further on,
		// even for level5, which has no marker.
		Assert.Equal("Current", PlayerPrefs.GetString("level1Status"));
		Assert.Equal("Locked", PlayerPrefs.GetString("level5Status"));
		Assert.NotNull(GameObject.Find("CurrentMissionLevel1"));
		Assert.Null(GameObject.Find("LockedMissionLevel1"));
		Assert.NotNull(GameObject.Find("LockedMissionLevel2"));
		// The rotator moves to the current marker, Level1 at (5, 0, 10).
		Assert.Equal(new Vector3(5, 0, 10), rotator.transform.position);
		Press(1, "CurrentMissionLevel1");
		Assert.True(panel.activeSelf && upper.activeSelf && playOk.activeSelf && !playNo.activeSelf);
		Assert.Equal("Text of Level1", text.text);
		Click("Play");
		Assert.True(loadingTex.activeSelf && !desc.activeSelf && !playOk.activeSelf);
		// Loading takes several frames, so the level name is only checked after four steps.
		Engine.Step(4);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LockedIsNotPlayableClearedIsDragOpensNothingEscapeClosesThenLeaves()
	{
		Engine.Register("GameStore", () => { });
		PlayerPrefs.SetString("level1Status", "Cleared"); PlayerPrefs.SetString("level2Status", "Current"); PlayerPrefs.SetString("level3Status", "Locked");
		Map(); Marker(1); Marker(2); Marker(3);
		Engine.Step();
		Assert.NotNull(GameObject.Find("UnlockedMissionLevel1"));
		Assert.Null(GameObject.Find("CurrentMissionLevel1"));
		// The rotator follows the Current status, so it goes to Level2 at (10, 0, 10) and not to
		// the first marker.
		Assert.Equal(new Vector3(10, 0, 10), rotator.transform.position);
		// Moving the camera between OnMouseDown and OnMouseUp makes the press a map drag, and the
		// panel must stay shut.
		GameObject.Find("CurrentMissionLevel2").SendMessage("OnMouseDown");
		Camera.main.transform.position = new Vector3(5, 0, 0);
		Engine.Step();
		GameObject.Find("CurrentMissionLevel2").SendMessage("OnMouseUp");
		Assert.False(panel.activeSelf);
		Press(3, "LockedMissionLevel3");
		Assert.True(panel.activeSelf && playNo.activeSelf && !playOk.activeSelf);
		Assert.Equal("Text of Level3", text.text);
		// A locked level shows the no-play button and sets no level to load.
		Assert.Equal("", LevelController.LevelToBeLoaded);
		Press(1, "UnlockedMissionLevel1");
		Assert.True(playOk.activeSelf && !playNo.activeSelf);
		Assert.Equal("Level1", LevelController.LevelToBeLoaded);
		// The first Escape closes the open panel, and the second, with nothing open, loads
		// GameStore.
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.False(panel.activeSelf || upper.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.Equal("GameStore", Application.loadedLevelName);
	}

	[Fact]
	public void CrossClosesThePanelUnlessLoading()
	{
		Engine.Register("Level1", () => { });
		Map(); Marker(1);
		Engine.Step();
		Press(1, "CurrentMissionLevel1");
		ctl.CrossClicked();
		Assert.False(panel.activeSelf || upper.activeSelf);
		Press(1, "CurrentMissionLevel1");
		// After Play has started loading, CrossClicked is expected to leave the panel open.
		Click("Play");
		ctl.CrossClicked();
		Assert.True(panel.activeSelf && upper.activeSelf);
	}

	[Fact]
	public void HeldPressDragsTheMap()
	{
		GameObject cam = Make("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		Add<TM>("Map");
		Engine.HoldKey(KeyCode.Mouse0, true);
		Engine.Step();
		// Mouse0 is held for one frame, then the mouse moves to (100, 40), and the camera must end
		// exactly at (-5, 0, -2).
		Input.mousePosition = new Vector3(100, 40, 0);
		Engine.Step();
		Assert.True(cam.transform.position == new Vector3(-5, 0, -2));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void MissionActivatorOpensClearedPlacesAndMarksTheNextCurrent(int cleared)
	{
		Engine.Register("Store", () => { });
		// Marks levels 1 to cleared as Clear. With cleared = 2, places 0 and 1 are open, 2 is
		// current and 3 is closed.
		for (int i = 1; i <= cleared; i++) PlayerPrefs.SetString("level" + i + "Clear", "true");
		if (cleared > 0) PlayerPrefs.SetString("MusicOn", "True");
		MissionActivator a = Add<MissionActivator>("Missions");
		a.openPlaces = new GameObject[4]; a.closedPlaces = new GameObject[4]; a.currentPlaces = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			a.openPlaces[i] = Make("Open" + i); a.closedPlaces[i] = Make("Closed" + i); a.currentPlaces[i] = Make("Current" + i);
			a.currentPlaces[i].transform.position = new Vector3(i, 0, 0);
		}
		a.blinkerGO = Make("Blinker"); a.BGmusicGO = Make("Music"); a.BGmusicGO.SetActive(false);
		Engine.Step();
		// Only a first run, with nothing cleared, writes level9Clear as false; otherwise the key
		// stays unset and reads back as "".
		Assert.Equal(cleared == 0 ? "false" : "", PlayerPrefs.GetString("level9Clear"));
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(i < cleared, a.openPlaces[i].activeSelf);
			Assert.Equal(i > cleared, a.closedPlaces[i].activeSelf);
			Assert.Equal(i == cleared, a.currentPlaces[i].activeSelf);
		}
		// Current i sits at (i, 0, 0), so a blinker placed on the current place has x equal to
		// cleared.
		Assert.Equal(new Vector3(cleared, 0, 0), a.blinkerGO.transform.position);
		// MusicOn is only stored when cleared > 0, and the music object follows it.
		Assert.Equal(cleared > 0, a.BGmusicGO.activeSelf);
		Engine.PressKey(KeyCode.Escape); Engine.Step(2);
		Assert.Equal("Store", Application.loadedLevelName);
	}
}
