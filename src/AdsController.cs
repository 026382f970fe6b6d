/*
 * Loads a bottom banner and an interstitial through the Google Mobile Ads library as soon as the
 * object wakes. Other code then reaches it through the static Instance to show or hide the banner
 * and to request interstitials. Both public methods read GamePreferences.Instance.NoAds, and ads
 * appear only when it is 0.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsController : MonoBehaviour {
    private string adBannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
    private string adInterstitialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    private BannerView banner;
    private InterstitialAd interstitial;
    /// <summary>
    /// Counts the ShowInterstitial calls that are skipped before one is shown. It is reset to 2
    /// after each show.
    /// </summary>
    private int interesticialLimit;

    public static AdsController Instance { get; set; }

    private void Awake() {
        Instance = this;

        RequestBanner();
        RequestInterstitial();
    }

    private void Start() {
        interesticialLimit = 2;
    }

    private void RequestBanner() {
        banner = new BannerView(adBannerId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        banner.LoadAd(request);
    }

    private void RequestInterstitial() {
        interstitial = new InterstitialAd(adInterstitialId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ShowBanner(bool show) {
        if (GamePreferences.Instance.NoAds == 0) {
            if (show) {
                banner.Show();
            } else {
                banner.Hide();
            }
            RequestInterstitial();
        }
        else {
            banner.Hide();
        }
    }

    public void ShowInterstitial() {
        if (GamePreferences.Instance.NoAds == 0) {
            if (interstitial.IsLoaded()) {
                // With the limit at 2, the first two calls only count down to 0 and the third
                // shows the ad, so a loaded interstitial appears on every third call.
                if (interesticialLimit > 0) {
                    interesticialLimit--;
                } else {
                    interstitial.Show();
                    RequestInterstitial();
                    interesticialLimit = 2;
                }
            }
        }
    }

}
