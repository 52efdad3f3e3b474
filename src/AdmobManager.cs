using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Owns one top banner and one interstitial, which is reloaded after every close.
/// </summary>
public class AdmobManager : MonoBehaviour {

	//UnitID
	[Header("const")]
	private const string ADUNIT_ID = "YOUR_ADMOB_BANNER_UNIT_ID";//Banner Key    
	private const string ADUNIT_ANDROID_INTENTIAL = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";    
	private const string ADUNIT_IOS_INTENTIAL = "";    

	[Header("variable")]
	private static bool isAdsBannerSet = false;
	private BannerView banner;
	private AdRequest request;

	private InterstitialAd interstitialAd;

	[Header("instance")]
	public static AdmobManager instance = null;

	public void InitAdmob()
	{
		if(instance == null)
			instance = this;	

		// A single AdRequest is built once and reused for every banner load.
		banner = new BannerView (ADUNIT_ID, AdSize.Banner, AdPosition.Top);

		request = new AdRequest.Builder ()
			.Build ();

		Init_BannerEvent();
		RequestInterstitialAd ();
	}

	public void Req_Show_Banner()
	{
		LogManager.instance.Req_Report_Log ("Req_Show_Banner",Enum.LOG.ADS);
		// A second show request while the flag is set does nothing. After a hide or a failed load,
		// the banner is loaded and shown again.
		if (!isAdsBannerSet) {
			RequestBanner();		
		}
	}

	public void Req_Hide_Banner()
	{
		LogManager.instance.Req_Report_Log ("Req_Hide_Banner",Enum.LOG.ADS);
		if (isAdsBannerSet) {
			HideBanner();		
		}
	}


	public void Init_BannerEvent()
	{
		banner.OnAdClosed += Banner_OnAdClosed;
		banner.OnAdFailedToLoad += Banner_OnAdFailedToLoad;
		banner.OnAdLoaded += Banner_OnAdLoaded;
		banner.OnAdOpening += Banner_OnAdOpening;
	}

	void Banner_OnAdOpening (object sender, System.EventArgs e)
	{
		LogManager.instance.Req_Report_Log ("Banner_OnAdOpening",Enum.LOG.ADS);
	}

	void Banner_OnAdLoaded (object sender, System.EventArgs e)
	{
		LogManager.instance.Req_Report_Log ("Banner_OnAdLoaded",Enum.LOG.ADS);
	}

	void Banner_OnAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
		LogManager.instance.Req_Report_Log ("Banner_OnAdFailedToLoad",Enum.LOG.ADS);
		isAdsBannerSet = false;
	}

	void Banner_OnAdClosed (object sender, System.EventArgs e)
	{
		LogManager.instance.Req_Report_Log ("Banner_OnAdClosed",Enum.LOG.ADS);
	}





	private void RequestBanner ()
	{
		banner.LoadAd (request);		
		banner.Show ();
		isAdsBannerSet = true;
	}

	private void HideBanner ()
	{
		banner.Hide ();
		isAdsBannerSet = false;
	}


	private void RequestInterstitialAd()
	{
		string adUnitId = string.Empty;
		
		// The Android unit is always used, and the iOS constant is never read.
		adUnitId = ADUNIT_ANDROID_INTENTIAL;
		
		
		// Each call creates a new InterstitialAd and hooks its close handler, so every ad object
		// gets exactly one handler.
		this.interstitialAd = new InterstitialAd (adUnitId);
		
		
		// 전면 인터스트셜 Ad를 만드는 방법입니다.
		AdRequest request = new AdRequest.Builder()
			.Build();
		
		this.interstitialAd.LoadAd(request);
		
		
		//interstitial event
		this.interstitialAd.OnAdClosed += HandleOnInterstitialAdClosed;
	}

	public void HandleOnInterstitialAdClosed(object sender, System.EventArgs args)
	{
		print("HandleOnInterstitialAdClosed event received.");
		// The closed ad is destroyed before its replacement is requested, so the next show uses a
		// fresh load.
		interstitialAd.Destroy ();
		this.RequestInterstitialAd ();
	}

	public void Req_Show_Interstitial()
	{
		// If the ad is not ready, nothing is shown this time and a new one starts loading for a
		// later call; the ad object that is still pending is destroyed first.
		if (!interstitialAd.IsLoaded()) {
			interstitialAd.Destroy ();
			RequestInterstitialAd();
			return;
		}
		interstitialAd.Show(); 
	}
}
