/*
 * Keeps one banner and one interstitial from the Google Mobile Ads plugin in static fields, so
 * every scene and every copy of this component share them. The first Awake creates and loads both,
 * and Start hides the banner. Static helpers show or hide the banner and show the interstitial
 * once it has loaded, each doing nothing in the editor. When an interstitial closes, its handler
 * swaps in a freshly loading one, so later IsLoaded and ShowInterStitial calls refer to the new
 * ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour
{

	 static BannerView bannerView;
	 static AdRequest request;

	private static string BANNERID="YOUR_BANNER_AD_UNIT_ID";
	private static string INTERSTITITALID="YOUR_INTERSTITIAL_AD_UNIT_ID";
	public static   InterstitialAd interstitial;

		private static int  numAdsShow=0;
	public static string myURL = "market://search?q=pub:veltenor+Studio";
	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}
	public static void ShowMoreGame()
	{
		Application.OpenURL(myURL);
		
	}

	public static bool firstPlay;
	private static bool created;
	void Awake()
	{

		
		// Static fields outlive scene loads, so only the first instance to wake creates the ads;
		// later instances skip this block and use the same objects.
		if (bannerView == null)
		{
			bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
			request = new AdRequest.Builder().Build();
			bannerView.LoadAd(request);
			

			/// interstitial ad

			 interstitial = new InterstitialAd(INTERSTITITALID);
			 // The handler is an instance method, so it stays bound to the component instance that
			 // created the ad.
			 interstitial.OnAdClosed +=  new System.EventHandler<System.EventArgs>(HandleInterstitialClosed);


			 AdRequest interstitialRequest = new AdRequest.Builder().Build();
			interstitial.LoadAd(interstitialRequest);

		}

	}
	void Start()
	{
		HideBanner();
	}

	private void NextScreen()
	{
		Application.LoadLevel("Home");
		
	}
	void Update () 
	{

	}

	public static void ShowBanner()
	{
		// Outside the editor this needs an earlier Awake to have set bannerView; in the editor the
		// check returns before bannerView is touched.
		if (Application.isEditor)
			return;
		bannerView.Show();

	}
	public static void HideBanner()
	{
		if (Application.isEditor)
			return;
		bannerView.Hide();
	}

	public   static void ShowInterStitial()
	{
		if (Application.isEditor)
			return;
		// numAdsShow is never raised in this class, so it stays 0 and this limit of 4 always
		// passes.
		if( numAdsShow<4)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
			}
		}
	}
	/// <summary>
	/// Each closed interstitial is destroyed and replaced by a fresh one that loads a new ad and
	/// hooks this same handler again.
	/// </summary>
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed +=  new System.EventHandler<System.EventArgs>(HandleInterstitialClosed);
		
		
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);

		Debug.Log("close called");


	}

	void OnDestroy()
	{
		if (Application.isEditor)
			return;

	}
}
