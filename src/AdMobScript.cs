/*
 * Shows either a banner or an interstitial ad, chosen by the sign of the shared score. Awake
 * builds the ad object and request. For the interstitial it also hooks handlers that destroy the
 * ad on close or failure, then starts loading. Start loads the banner, or adds a handler that
 * shows the interstitial once it has loaded. OnDestroy frees the banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobScript : MonoBehaviour
{
    private BannerView ShowBannerView;
    private AdRequest request;
    private InterstitialAd interstitial;

    void Awake()
    {
        Debug.Log("Awake");
        // A score of 0 or more picks the banner and -1 or less picks the interstitial, so for any
        // int exactly one branch runs.
        if (Score.ScoreCount >= 0)
        {
            ShowBannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
            request = new AdRequest.Builder().Build();
        }
        if (Score.ScoreCount <= -1)
        {
            interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
            request = new AdRequest.Builder().Build();
            interstitial.OnAdClosed += (object sender, System.EventArgs args) =>
            {
                interstitial.Destroy();
            };
            interstitial.OnAdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) =>
            {
                Debug.Log("err!");
                interstitial.Destroy();
            };
            interstitial.LoadAd(request);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (Score.ScoreCount >= 0)
        {
            // ad load
            ShowBannerView.LoadAd(request);
        }
        if (Score.ScoreCount <= -1)
        {
            interstitial.OnAdLoaded += (object sender, System.EventArgs args) =>
            {
                interstitial.Show();
            };
        }
    }
    void OnDestroy()
    {
        if (ShowBannerView != null)
        {
            ShowBannerView.Destroy();
        }
    }
}
