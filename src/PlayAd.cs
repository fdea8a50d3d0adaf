/*
 * Initializes Unity Ads when the object wakes and shows an ad on request, then logs whether the ad
 * failed, was skipped or finished.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayAd : MonoBehaviour
{

    [SerializeField]
    private string gameID = "YOUR_UNITY_ADS_GAME_ID";

    void Awake()
    {
        // The second argument turns on test mode.
        Advertisement.Initialize(gameID, true);
    }

    public void ShowAd()
    {
        // When no ad is ready the call does nothing, so AdResult is not called.
        if (Advertisement.IsReady())
        {
            Advertisement.Show(string.Empty, new ShowOptions { resultCallback = AdResult });

            print("Interstitial Loaded and Showed");
        }

    }

    void AdResult(ShowResult showResult)
    {
        switch (showResult)
        {
            case ShowResult.Failed:
                {
                    Debug.Log("Ad failed");
                }
                break;
            case ShowResult.Skipped:
                {
                    Debug.Log("Ad skipped");
                }
                break;
            case ShowResult.Finished:
                {
                    Debug.Log("Ad finished");
                }
                break;
        }
    }
}
