/*
 * Wraps Unity Ads video and two AdMob interstitials behind a singleton that is created on first
 * use and kept across scene loads. Each ad type has an init method that must run before its show
 * method, because the interstitial objects are only created there. The full-screen interstitial
 * shows itself as soon as a load finishes, while the in-house one shows only on request and only
 * if loaded. A finished Unity video raises the static AfterWatchVideo event.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using GoogleMobileAds.Api;
using System;
public class AdsHandler : MonoBehaviour 
{
 
    public bool enableTestMode;

	private static AdsHandler minstance = null;

	/// <summary>
	/// On first access this creates a new GameObject with this component and keeps it across scene
	/// loads; an AdsHandler already placed in a scene is never stored in minstance, so it is not
	/// returned here.
	/// </summary>
	public static AdsHandler instance{
		get{
			if (minstance==null) {
				GameObject adsManager = new GameObject("AdsHandler");
                DontDestroyOnLoad(adsManager);
				adsManager.AddComponent<AdsHandler>();
				minstance = adsManager.GetComponent<AdsHandler>();
			}
			return minstance;
		}
	}

	public static event VideoDelegate AfterWatchVideo;
	public delegate void VideoDelegate();

	ShowOptions options;
	InterstitialAd AdMob_FullScreen_Handler, Admob_InHouseHandler;

    String UnityVideoAdID = "YOUR_UNITY_ADS_GAME_ID";
	String ADMOB_FullScreenAd_ID = "YOUR_ADMOB_FULLSCREEN_AD_UNIT_ID";
    String ADMOB_VideoAds_ID = "YOUR_ADMOB_VIDEO_AD_UNIT_ID";
    String ADMOB_InHOUSE_ID = "YOUR_ADMOB_INHOUSE_AD_UNIT_ID";

	enum ADS_PRIORITY{
		ADMOB=1,
		UNITYADS=2
	}
    public void Init_UnityVideoAd()
    {
        Advertisement.Initialize(UnityVideoAdID, enableTestMode);
    }
	public void Init_HouseAdMob(){
        Admob_InHouseHandler = new InterstitialAd(ADMOB_InHOUSE_ID);
        AdRequest request =
            new AdRequest.Builder()
                .Build();

        Admob_InHouseHandler.LoadAd(request);

	}

	public void RequestFullScreenAd(){
		AdRequest request =
			new AdRequest.Builder()
				.Build();

		// Throws if Init_FullScreen_AdMob has not run, since the handler is null until then; the
		// OnAdLoaded hook set there shows the ad once loading completes.
		AdMob_FullScreen_Handler.LoadAd(request);
	}

	public void Init_FullScreen_AdMob(){
		AdMob_FullScreen_Handler = new InterstitialAd(ADMOB_FullScreenAd_ID);

		AdMob_FullScreen_Handler.OnAdLoaded += (sender, e) => {
			Debug.Log("Full screen AD loaded");
			ShowFullScreenAd();
		};
	}

	public void ShowFullScreenAd(){
			AdMob_FullScreen_Handler.Show();
	}

	public void ShowIn_HouseAd(){
        if (Admob_InHouseHandler.IsLoaded())
        {
            Admob_InHouseHandler.Show();
        }
    }
	
	public void ShowUnityVideoAd(){
		if (Advertisement.IsReady ()) {
			options=new ShowOptions();
			options.resultCallback=AdCallbackhandler;
			Advertisement.Show ("defaultZone", options);
		}
	}
		
	public static void OnAfterWatchVideo(){
		if (AfterWatchVideo != null) {
			AfterWatchVideo();
		}
	}

	/// <summary>
	/// Only a Finished result raises AfterWatchVideo; failed or skipped views just log, so
	/// listeners get no call for them.
	/// </summary>
	void AdCallbackhandler(ShowResult result){

		switch (result) {
		case ShowResult.Failed:
			Debug.Log ("Ads Failed");
			break;
		case ShowResult.Skipped:
			Debug.Log ("Ad skipped.");
			break;
		case ShowResult.Finished:
			Debug.Log ("Ad Finished");
			OnAfterWatchVideo ();
			break;
		}
	}
}
