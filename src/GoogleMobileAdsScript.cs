using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The interstitial ad that MainTank.DestroyMainTank shows after some deaths. The first ad is
/// requested when the game starts; each later one right after an ad is shown.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour
{
    const string adUnitId = "ca-app-pub-0000000000000000/0000000000";
    static InterstitialAd interstitial;

    void Start()
    {
        RequestInterstitial();
    }

    public static void RequestInterstitial()
    {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public static void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
