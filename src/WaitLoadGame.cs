/*
 * Splash step that starts the ad requests, waits 120 frames, then shows the banner and opens
 * HomeScense.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class WaitLoadGame : MonoBehaviour
{
    /// <summary>
    /// These are statics, so the death count kept by PlayerController and the shared ads object
    /// survive scene loads.
    /// </summary>
    public static int CountDead = 0;
    public static int CountShowAds;
    public static GoogleMobileAdsDemoScript ads = new GoogleMobileAdsDemoScript();
    // Use this for initialization
    void Start()
    {
       
        ads.RequestBanner();
        ads.RequestInterstitial();
        ads.RequestRewardBasedVideo();
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        for (int i = 0; i < 120; i++)
        {
            yield return new WaitForEndOfFrame();
        }
        ads.ShowBanner();
        UnityEngine.SceneManagement.SceneManager.LoadScene("HomeScense");
    }
}
