/*
 * Starts the Heyzap ad SDK and configures the shared AdsManager. It then exposes public methods
 * that show or hide banners, interstitials, Unity Ads and the mediation test suite. Some calls go
 * through Heyzap's static ad classes, others through AdsManager.SharedObject().
 */
using UnityEngine;
using Heyzap;
public class MediationADS : MonoBehaviour {
	static public bool callAdmobInt=true;
	AdsManager manager;
	
	void Start () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		#region New stuff
		
		// The banner and interstitial IDs and the banner position are all set before Initialize is
		// called.
		manager = AdsManager.SharedObject();
		manager.admobBannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
		manager.showBannerAtTop = true;
		manager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		manager.Initialize();
		
		#endregion
	}
	
	void Update () {
		
	}
	
	public void MediationAD(){
		HeyzapAds.showMediationTestSuite();
	}
	
	public void InterstitialAD(){
		HZInterstitialAd.show();
	}

	public void Mediationbanner(){
		// Shows the Heyzap banner at the top, the same placement given to the AdsManager banner in
		// Start.
		HZBannerAd.show("top");
	}
	public void HideMediationbanner(){
		HZBannerAd.hide();
	}
	
	public void AdmobInterstital(){
		AdsManager.SharedObject().ShowAdmobInterstitial();
	}
	
	public void HideAdmobInterstitial(){
		AdsManager.SharedObject().HideAdmobInterstitial();
	}
	public void Admobbanner(){
		AdsManager.SharedObject().ShowBanner();
	}
	public void HideAdmobbanner(){
		AdsManager.SharedObject().HideBanner();
	}
	
	public void ChartboostInterstital(){
		AdsManager.SharedObject().ShowChartboostInterstitial();
	}
	
	public void LeadboltInterstital(){
		AdsManager.SharedObject().ShowLeadboltInterstitial();
	}
	
	public void HeyzapInterstital(){
		AdsManager.SharedObject().ShowHeyzapInterstitial();
	}

	public void unityAd(){
		AdsManager.SharedObject().ShowUnityADS();
	}


}
