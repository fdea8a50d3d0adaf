using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner Google Admob Ads integration script..
/// Simply add this script(change code as you need) with a gameobject in your game/app where you will use ads
/// Drag and drop that game object in the inspector...
/// change the ad_unit_ID as you want
/// Call the functions by GoogleMobileAdsManager.Instance.ShowBanner() to show a banner Ad
/// </summary>
public class GoogleMobileAdsManager : MonoBehaviour {

	/// <summary>
	/// Ad unit passed to every BannerView this manager creates.
	/// </summary>
	public string Ad_unit_ID_Banner;
	public AdPosition BannerAd_Position;

	[SerializeField]
	private bool ShowBannerAdOnStart;

	[HideInInspector]
	public bool isBannerShown;

	public static GoogleMobileAdsManager GoogleAdsManager_instance;
	/// <summary>
	/// Falls back to finding the manager in the scene when Awake has not assigned it yet, and keeps
	/// it across scene loads.
	/// </summary>
	public static GoogleMobileAdsManager Instance
	{
		get
		{
            if (GoogleAdsManager_instance == null)
            {
				GoogleAdsManager_instance = FindObjectOfType(typeof(GoogleMobileAdsManager)) as GoogleMobileAdsManager;
				DontDestroyOnLoad(GoogleAdsManager_instance.gameObject);
			}

			return GoogleAdsManager_instance;
		}
	}

	private BannerView bannerView;

	void Awake () {
        //to keep the instance alive throught the game and prevent from destroying...
		// if instance is not inisialised..
        if (GoogleAdsManager_instance == null)
        {
			GoogleAdsManager_instance = this; // you just have to write GoogleMobileAdsManager.Instance to use any function of this script from any script
			// dont destroy this instance on load
            DontDestroyOnLoad(this.gameObject);
		} else {
            // Only the first manager survives; a copy in a later scene destroys its own object.
            if (this != GoogleAdsManager_instance)
            {
				Destroy(this.gameObject);
				return;
			}
		}


		if (ShowBannerAdOnStart) {
			this.RequestBanner ();
		}

	}
	/// <summary>
	/// function to request the banner 
	/// using AdSize.Smartbanner only..
	/// change code for using different ad size banner
	/// </summary>
	private void RequestBanner(){

        // These ad units are configured to always serve test ads.
        string adUnitId = "ca-app-pub-3940256099942544/6300978111";
        // Create a smart banner at the configured position.
        bannerView = new BannerView(Ad_unit_ID_Banner, AdSize.SmartBanner, BannerAd_Position);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Handlers are attached before LoadAd so that no load result is missed.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
        // Load the banner with the request.
        bannerView.LoadAd(request);
       
    }
	/// <summary>
	/// function to show the banner when needed..
	/// </summary>
	public void ShowBanner(){
		// A new banner is requested only while isBannerShown is false. DestroyBanner resets the
		// flag so that the next call builds a fresh view.
		if (!this.isBannerShown) {
			RequestBanner ();
		}
		bannerView.Show();
	}
	/// <summary>
	/// function to hide the banner
	/// </summary>
	public void HideBanner(){
		// bannerView exists only after RequestBanner has run, through ShowBanner or
		// ShowBannerAdOnStart.
		bannerView.Hide ();
	}
	/// <summary>
	/// terminates the banner totally when done..
	/// request the new one in ShowBanner() method..
	/// </summary>
	public void DestroyBanner(){
		// Clearing the flag makes the next ShowBanner request a new banner.
		this.isBannerShown = false;
		bannerView.Destroy ();
	}
	#region BannerEvents
	public void HandleAdLoaded(object sender, EventArgs args)
    {
        this.isBannerShown = true;
    }

    /// <summary>
    /// Each failed load destroys its view and requests a fresh banner view right away.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
       bannerView.Destroy();
       RequestBanner();
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {

    }

    public void HandleAdClosed(object sender, EventArgs args)
    {

    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {

    }

    #endregion
}
