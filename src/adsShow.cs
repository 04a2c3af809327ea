/*
 * Sets the ad network IDs on the shared AdsManager, initializes it, and exposes two methods that
 * show an ad through it.
 */
using UnityEngine;

public class adsShow : MonoBehaviour 
{
	
	 void Awake()
    {
        // The IDs are assigned before Initialize so that it uses them.
        AdsManager adManager = AdsManager.SharedObject();
        adManager.admobIntertitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        adManager.UnityAdsId = "YOUR_UNITY_ADS_ID";
        adManager.Initialize();

    }
	
	// Use this for initialization
	void Start () 
	
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	
	{
		
	}
	
	public void callUnityAds()
    {
        AdsManager.SharedObject().ShowUnityADS();
    }

    public void AdmobInterstital()
    {
        AdsManager.SharedObject().ShowAdmobInterstitial();
    }
	
}
