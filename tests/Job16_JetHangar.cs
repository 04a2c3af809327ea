/*
 * Exercises the jet hangar store: browsing jets and weapon packs, buying with TotalCash, selecting
 * owned jets, the not-enough-coins popup, tab rotation and leaving the scene. Hangar builds the
 * controller s shared by each test. It seeds cash and sound preferences, registers the two scenes
 * the store can load, and fills every public GameObject and Text field by reflection before
 * setting the arrays, prices and buttons. Preferences that must exist when the store starts, as in
 * the later-visit test, are written before Hangar is called.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job16_JetHangar : EngineTest
{
	JetStoreController s;

	/// <summary>
	/// Makes n objects named name0 to name(n-1). For example, Items("Jet", 12) gives Jet0 to Jet11,
	/// one for each of the twelve JetPrices.
	/// </summary>
	static GameObject[] Items(string name, int n)
	{
		GameObject[] a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Make(name + i);
		return a;
	}

	void Hangar(int cash)
	{
		PlayerPrefs.SetInt("TotalCash", cash);
		PlayerPrefs.SetString("SoundOn", "True");
		Engine.Register("JetLevel", () => { });
		Engine.Register("JetAirMainMenu", () => { });
		GameObject go = Make("StoreController");
		go.AddComponent<AudioSource>();
		s = go.AddComponent<JetStoreController>();
		// Every public GameObject or Text field gets a new object named after the field, so
		// Click("BuyBtn") and the panel checks can find it. Fields of other types are set
		// explicitly below.
		foreach (FieldInfo f in typeof(JetStoreController).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(s, Make(f.Name));
			else if (f.FieldType == typeof(Text)) f.SetValue(s, TextObject(f.Name));
		s.AllJetsGO = Items("Jet", 12);
		s.AllCoinsGO = Items("Coin", 2);
		s.AllGuidedMissilesGO = Items("GM", 2);
		s.AllMissilesGO = Items("M", 2);
		s.JetPrices = new[] { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100 };
		s.GuidedMissilesPrices = new[] { 100, 200 };
		s.MissilesPrices = new[] { 50, 80 };
		s.giveGUImissiles = new[] { 5, 12 };
		s.giveMissiles = new[] { 10, 25 };
		s.NextScene = "JetLevel";
		s.buttonClickSound = new AudioClip("click", 1);
		ButtonObject("Up", s.UpwardSelectionBtn);
		ButtonObject("Down", s.DownwardSelectionBtn);
		ButtonObject("Select", s.SelectionDone);
		ButtonObject("Next", s.NextBtn);
		s.BuyBtn.AddComponent<Button>().onClick.AddListener(s.BuyWithCoins);
		Add<GObuttons_jet>("CancelBtn");
		Add<GObuttons_jet>("GetCoinsBtn");
		// The popup, blocker, loading and purchased overlays start hidden, so the tests can see
		// when the store turns them on.
		foreach (GameObject g in new[] { s.notEnoughCOins, s.fakeEnoughCoinsBlocker, s.loadingTex, s.PurchasedTexture }) g.SetActive(false);
		Engine.Step();
	}

	[Fact]
	public void FirstVisitBrowseBuyAndFly()
	{
		// With 1500 cash on a first visit, the test expects jet 0 selected, jets 0 to 10 marked
		// purchased, and starting counts of 10 guided missiles and 15 missiles.
		Hangar(1500);
		Assert.Equal(0, PlayerPrefs.GetInt("JetSelected"));
		for (int i = 0; i <= 10; i++) Assert.Equal("True", PlayerPrefs.GetString("Jet" + i + "Purchased"));
		Assert.Equal(new[] { "1500", "10", "15" }, new[] { s.totalCashText.text, s.totalGuidedMissilesText.text, s.totalMissilesText.text });
		Assert.True(s.EquippedJets.activeSelf);
		// Twelve Up clicks from jet 0 must stop at the last jet, 11 (price 1100). Buying it leaves
		// 1500 - 1100 = 400, equips it and plays the click sound.
		for (int i = 0; i < 12; i++) Click("Up");
		Assert.True(s.AllJetsGO[11].activeSelf);
		Assert.False(s.AllJetsGO[10].activeSelf);
		Assert.Equal("1100", s.PriceTag.text);
		Assert.False(s.EquippedJets.activeSelf);
		Click("BuyBtn");
		Assert.Equal(400, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("400", s.totalCashText.text);
		Assert.Equal(11, PlayerPrefs.GetInt("JetSelected"));
		Assert.Equal("True", PlayerPrefs.GetString("Jet11Purchased"));
		Assert.True(s.EquippedJets.activeSelf && s.PurchasedTexture.activeSelf && !s.BuyBtn.activeSelf);
		Assert.Contains("Sound click", Engine.Records);
		Click("Next");
		Assert.True(s.loadingTex.activeSelf && !s.nextBtnGO.activeSelf);
		Engine.Run(3);
		Assert.Equal("JetLevel", Application.loadedLevelName);
	}

	[Fact]
	public void BrowsingStopsAtTheEndsAndSelectEquipsAnOwnedJet()
	{
		// With no cash, Down from jet 0 stays on jet 0. One Up shows jet 1, which the first visit
		// marked purchased, so Select shows instead of Buy. Switching to missiles and back must
		// keep that state.
		Hangar(0);
		Click("Down");
		Assert.True(s.AllJetsGO[0].activeSelf);
		Assert.Equal("0", s.PriceTag.text);
		Click("Up");
		Assert.True(s.SelectBtn.activeSelf && !s.EquippedJets.activeSelf && !s.BuyBtn.activeSelf);
		s.MissilesSelected(); s.JetsSelected();
		Assert.True(s.SelectBtn.activeSelf && !s.EquippedJets.activeSelf);
		Click("Select");
		Assert.Equal(1, PlayerPrefs.GetInt("JetSelected"));
		Assert.True(s.EquippedJets.activeSelf && !s.SelectBtn.activeSelf);
	}

	[Fact]
	public void MissilePacksAddToTheCounts()
	{
		// From 300 cash, the second guided pack costs 200 and adds 12 to the starting 10, giving
		// 22. The first missile pack costs 50 and adds 10 to 15, giving 25. That leaves 300 - 200
		// - 50 = 50.
		Hangar(300);
		s.GuidedMissilesSelected();
		Assert.True(s.AllGuidedMissiles.activeSelf && !s.AllJets.activeSelf && s.guidedMissilesPanel.activeSelf);
		Click("Up");
		Assert.Equal("200", s.PriceTag.text);
		s.BuyWithCoins();
		Assert.Equal(22, PlayerPrefs.GetInt("NoOfGuidedMissiles"));
		Assert.Equal("22", s.totalGuidedMissilesText.text);
		s.MissilesSelected();
		Assert.Equal("50", s.PriceTag.text);
		s.BuyWithCoins();
		Assert.Equal(25, PlayerPrefs.GetInt("NoOfMissiles"));
		Assert.Equal("25", s.totalMissilesText.text);
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCash"));
		Assert.False(s.notEnoughCOins.activeSelf);
	}

	[Fact]
	public void TooLittleCashShowsThePopupUntilCancelOrGetCoins()
	{
		// 99 is below the first guided pack's price of 100. The purchase must leave cash at 99 and
		// the count at 10, and show the popup with its blocker. Cancel returns to the guided
		// panel, while Get Coins switches to the coins panel.
		Hangar(99);
		s.GuidedMissilesSelected();
		s.BuyWithCoins();
		Assert.True(s.notEnoughCOins.activeSelf && s.fakeEnoughCoinsBlocker.activeSelf);
		Assert.Equal(99, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(10, PlayerPrefs.GetInt("NoOfGuidedMissiles"));
		Click("CancelBtn");
		Assert.False(s.notEnoughCOins.activeSelf || s.fakeEnoughCoinsBlocker.activeSelf);
		Assert.True(s.guidedMissilesPanel.activeSelf);
		s.BuyWithCoins();
		Click("GetCoinsBtn");
		Assert.False(s.notEnoughCOins.activeSelf || s.fakeEnoughCoinsBlocker.activeSelf);
		Assert.True(s.coinsPanel.activeSelf && s.AllCoins.activeSelf && !s.guidedMissilesPanel.activeSelf);
	}

	/// <summary>
	/// Starting from z = 10, each tab must leave the rotator at its own angle after Run(6),
	/// compared to 0 decimal places. 340 for coins is the same angle as -20.
	/// </summary>
	[Theory]
	[InlineData("JetsSelected", 40f)]
	[InlineData("GuidedMissilesSelected", 20f)]
	[InlineData("MissilesSelected", 0f)]
	[InlineData("CoinsSelected", 340f)]
	public void TabTurnsTheRotator(string tab, float angle)
	{
		Hangar(0);
		s.rotatorPanel.transform.localEulerAngles = new Vector3(0, 0, 10);
		s.SendMessage(tab);
		Engine.Run(6);
		Assert.Equal(angle, s.rotatorPanel.transform.localEulerAngles.z, 0);
	}

	[Fact]
	public void LaterVisitKeepsProgressAndEscapeLeaves()
	{
		// Preferences written before Hangar mark a later visit: selected jet 3 is kept,
		// first-visit purchases are not written, and the stored 2 missiles are shown. Escape must
		// then load the main menu.
		PlayerPrefs.SetInt("JetSelected", 3);
		PlayerPrefs.SetInt("NoOfMissiles", 2);
		Hangar(0);
		Assert.Equal(3, PlayerPrefs.GetInt("JetSelected"));
		Assert.False(PlayerPrefs.HasKey("Jet0Purchased"));
		Assert.Equal("2", s.totalMissilesText.text);
		Engine.PressKey(KeyCode.Escape);
		Engine.Step(3);
		Assert.Equal("JetAirMainMenu", Application.loadedLevelName);
	}
}
