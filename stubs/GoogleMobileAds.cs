// Stand-in for the Google Mobile Ads banner and interstitial service: a request loads at once,
// and showing or hiding an ad prints what is shown or hidden.
using System;

namespace GoogleMobileAds.Api {
    public enum AdPosition {
        Bottom
    }

    public class AdSize {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class BannerView {
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
        }

        public void LoadAd(AdRequest request) {
            loaded = true;
        }

        public void Show() {
            if (loaded)
                Console.WriteLine("banner shown");
        }

        public void Hide() {
            Console.WriteLine("banner hidden");
        }
    }

    public class InterstitialAd {
        bool loaded;

        public InterstitialAd(string adUnitId) {
        }

        public void LoadAd(AdRequest request) {
            loaded = true;
        }

        public bool IsLoaded() {
            return loaded;
        }

        public void Show() {
            if (loaded)
                Console.WriteLine("interstitial shown");
            loaded = false;
        }
    }
}
