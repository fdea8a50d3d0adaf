/*
 * Keeps one persistent object that loads a Google Mobile Ads interstitial at startup, shows it on
 * request and swaps in a freshly loaded one after each show. Its public flags record whether an ad
 * was shown and whether one has closed, for other code to poll.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

using GoogleMobileAds.Api;
using System;

public class AdManager : MonoBehaviour
{

    public bool InterstitialLoaded, IntersititialClosed;
    public static AdManager Instance { get; set; }
    private const string InterstitialAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    private InterstitialAd interstitialAd;
    private RewardBasedVideoAd rewardBasedVideo;
    private AdRequest request ,request2;

    private void Awake()
    {
        // The first AdManager becomes the shared Instance. Any later copy destroys its object and
        // returns before creating ads, so only one loader lives across scene loads.
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        
        interstitialAd = new InterstitialAd(InterstitialAdId);
        interstitialAd.OnAdClosed += Interstitial_onAdClosed;
        request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);
    }


    public void ShowInterstitial()
    {
        if(interstitialAd.IsLoaded())
        {
            InterstitialLoaded = true;
            interstitialAd.Show();
            print("Interstitial Loaded and Showed");
            // An interstitial is single-use, so the next ad loads into a new one.
            request = new AdRequest.Builder().Build();
            interstitialAd = new InterstitialAd(InterstitialAdId);
            interstitialAd.LoadAd(request);
            
        }
        else
        {
            print("not Loaded yet");
        }
        // Removing before adding keeps the close handler attached once to whichever instance the
        // field now holds, whether or not it was just replaced.
        interstitialAd.OnAdClosed -= Interstitial_onAdClosed;
        interstitialAd.OnAdClosed += Interstitial_onAdClosed;
    }

    

    /// <summary>
    /// By the time an ad closes, the field may already hold the replacement instance from
    /// ShowInterstitial, so that instance is the one loaded here.
    /// </summary>
    private void Interstitial_onAdClosed(object sender, System.EventArgs e)
    {
        interstitialAd.LoadAd(request);

        print("interstitial is closed");
        InterstitialLoaded = false;
        IntersititialClosed = true;
        
    }
}
