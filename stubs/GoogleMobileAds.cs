// Plain stand-in for the Google Mobile Ads (AdMob) SDK: an interstitial loads when it has an ad unit id,
// and is printed instead of shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus
    {
    }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            Debug.Log("Google Mobile Ads: initialised");
            initCompleteAction(new InitializationStatus());
        }
    }

    public class AdRequest
    {
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                Debug.Log("Google Mobile Ads: shows interstitial " + adUnitId);
                loaded = false;
            }
        }
    }

    // Declared by AdManager only.
    public class RewardBasedVideoAd
    {
    }

    public class BannerView
    {
    }
}
