/*
 * Checks that the ad buttons forward to the two recording ad services and that a rewarded video
 * pays only once. The constructor clears both static shown lists, which would otherwise keep
 * entries from earlier tests in the same process.
 */
using Heyzap;
using UnityEngine;
using Xunit;

public class Job15_Ads : EngineTest
{
	public Job15_Ads() { HeyzapAds.shown.Clear(); AdsManager.shown.Clear(); }

	[Fact]
	public void AdButtonsReachTheAdServices()
	{
		MediationADS m = Add<MediationADS>("Ads");
		adsShow a = m.gameObject.AddComponent<adsShow>();
		ButtonObject("Banner", m.Mediationbanner);
		ButtonObject("HideBanner", m.HideMediationbanner);
		ButtonObject("Interstitial", m.InterstitialAD);
		ButtonObject("AdmobBanner", m.Admobbanner);
		ButtonObject("Admob", m.AdmobInterstital);
		ButtonObject("Video", a.callUnityAds);
		Engine.Step();
		// The click order fixes the order expected in each list. The Heyzap-backed buttons land in
		// HeyzapAds.shown and the Admob and Unity video buttons in AdsManager.shown.
		foreach (string b in new[] { "Banner", "HideBanner", "Interstitial", "AdmobBanner", "Admob", "Video" }) Click(b);
		Assert.Equal(new[] { "banner top", "banner hidden", "interstitial" }, HeyzapAds.shown);
		Assert.Equal(new[] { "banner", "admob interstitial", "unity ads video" }, AdsManager.shown);
		Assert.True(AdsManager.SharedObject().showBannerAtTop);
	}

	/// <summary>
	/// id chooses the reward: gm adds 100 to TotalCash and bstr adds 2 to boosts, starting from 50.
	/// The other key must stay unset. A second click must pay nothing, and only one ad may be
	/// recorded.
	/// </summary>
	[Theory]
	[InlineData("gm", "TotalCash", 100)]
	[InlineData("bstr", "boosts", 2)]
	public void WatchedVideoPaysOnceThenNoAdIsLeft(string id, string key, int reward)
	{
		PlayerPrefs.SetInt(key, 50);
		HezapIncentivizedAD ad = Add<HezapIncentivizedAD>("Reward");
		ButtonObject("Watch", () => ad.ShowMediationIncentivisedVideoAd(id));
		Engine.Step();
		Click("Watch");
		Engine.Step(2);
		Assert.Equal(50 + reward, PlayerPrefs.GetInt(key));
		Assert.False(PlayerPrefs.HasKey(id == "gm" ? "boosts" : "TotalCash"));
		Click("Watch");
		Engine.Step(2);
		Assert.Equal(50 + reward, PlayerPrefs.GetInt(key));
		Assert.Single(HeyzapAds.shown);
	}
}
