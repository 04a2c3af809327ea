// Stand-in for the ads mediation manager (AdMob, Chartboost, Leadbolt, Heyzap, Unity Ads): records what is shown.
using System.Collections.Generic;

public class AdsManager {

	// What was shown or hidden, in order, for a host or test to read.
	public static List<string> shown = new List<string>();

	static AdsManager sharedObject;

	public string admobBannerID;
	public string admobIntertitialID;
	public string UnityAdsId;
	public bool showBannerAtTop;

	public static AdsManager SharedObject () {
		if (sharedObject == null) {
			sharedObject = new AdsManager();
		}
		return sharedObject;
	}

	public void Initialize () {
	}

	public void ShowBanner () {
		shown.Add("banner");
	}

	public void HideBanner () {
		shown.Add("banner hidden");
	}

	public void ShowAdmobInterstitial () {
		shown.Add("admob interstitial");
	}

	public void HideAdmobInterstitial () {
		shown.Add("admob interstitial hidden");
	}

	public void ShowChartboostInterstitial () {
		shown.Add("chartboost interstitial");
	}

	public void ShowLeadboltInterstitial () {
		shown.Add("leadbolt interstitial");
	}

	public void ShowHeyzapInterstitial () {
		shown.Add("heyzap interstitial");
	}

	public void ShowUnityADS () {
		shown.Add("unity ads video");
	}
}
