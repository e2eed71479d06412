/*
 * Manages one interstitial ad per scene. Awake records the static instance, creates the client for
 * interstitialUnitId and starts the first load, so the unit id must be set before Awake runs. A
 * show is attempted only when the client reports a loaded ad, and each show starts the next load.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdMob : MonoBehaviour {
    public static AdMob Instance;
    public string interstitialUnitId;

    IGoogleMobileAdsInterstitialClient interstitial;

    #region unity methods
    //==============================================================
    void Awake () {
        // Instance is static, so whichever AdMob wakes last replaces it.
        Instance     = this;
        interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd(interstitialUnitId);
        interstitial.LoadAd(new AdRequest());
    }
    //==============================================================
    #endregion
    #region public methods
    public void ShowInterstitialBanner() {
        // The ad is shown only once it has loaded; the next one loads right after.
        if (interstitial.IsLoaded()) {
            interstitial.ShowInterstitial();
            interstitial.LoadAd(new AdRequest());
        }
    }
    #endregion
}
