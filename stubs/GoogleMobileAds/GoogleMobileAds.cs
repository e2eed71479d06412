// Stand-in for the ad SDK: its request types and an interstitial client. No ad network is reached;
// showing an ad is written as one line on standard output.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
    public class AdSize {
    }

    public class AdRequest {
    }
}

namespace GoogleMobileAds {
    using GoogleMobileAds.Api;

    /// <summary>
    /// Loaded by LoadAd, shown once, then not loaded until the next LoadAd.
    /// </summary>
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
        string adUnitId;
        bool loaded;

        public void CreateInterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            loaded = true;
        }

        public bool IsLoaded() {
            return loaded;
        }

        public void ShowInterstitial() {
            if (loaded) {
                loaded = false;
                Console.WriteLine("ad shown: " + adUnitId);
            }
        }

        public void DestroyInterstitial() {
            loaded = false;
        }
    }
}
