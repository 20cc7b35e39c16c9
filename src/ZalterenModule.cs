/*
 * Drives one AdMob interstitial unit. InitAdmob starts the Mobile Ads SDK, and Init must come
 * before LoadFullAds because loading reads config.Key.
 */
using System;
using GoogleMobileAds.Api;

namespace Root
{
    /// <summary>
    /// One AdMob interstitial unit. An inactive module neither loads nor counts as loaded.
    /// </summary>
    public class ZalterenModule
    {
        public bool isActive = true;

        private AdsConfig config;

        private InterstitialAd interstitial;

        public void InitAdmob()
        {
            MobileAds.Initialize(status => { });
        }

        public void Init(AdsConfig config)
        {
            this.config = config;
        }

        public void LoadFullAds(Action onLoaded)
        {
            if (!isActive)
            {
                return;
            }
            // Each load replaces the previous ad object, so a loaded ad that was never shown is
            // dropped.
            interstitial = new InterstitialAd(config.Key);
            interstitial.LoadAd(new AdRequest());
            // onLoaded runs only if the ad reports loaded as soon as LoadAd returns; nothing calls
            // it later.
            if (interstitial.IsLoaded())
            {
                onLoaded?.Invoke();
            }
        }

        public bool IsFullAdsLoaded()
        {
            return isActive && interstitial != null && interstitial.IsLoaded();
        }

        public void ShowFullAds(Action onClosed)
        {
            if (IsFullAdsLoaded())
            {
                interstitial.Show();
                // onClosed runs as soon as Show returns, and not at all when nothing was loaded.
                onClosed?.Invoke();
            }
        }
    }
}
