/*
 * Wraps the Appodeal SDK for start-up, banners, interstitials and rewarded videos. Every callback
 * runs right after Appodeal.show reports the ad shown, and no callback runs when it reports false.
 */
using System;
using AppodealAds.Unity.Api;

namespace Root
{
    public class AppodealModule
    {
        public void InitAppodeal(AdsConfig config, bool hasConsent)
        {
            Appodeal.initialize(config.Key, Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO, hasConsent);
        }

        public void ShowBanner(bool top)
        {
            Appodeal.show(top ? Appodeal.BANNER_TOP : Appodeal.BANNER_BOTTOM);
        }

        public void ShowFullAds(Action onClosed)
        {
            Show(Appodeal.INTERSTITIAL, onClosed);
        }

        public void ShowRewardAds(Action onRewarded, Action onClosed)
        {
            // onClosed has already run inside Show at this point, so a caller gets the close
            // before the reward.
            if (Show(Appodeal.REWARDED_VIDEO, onClosed))
            {
                onRewarded?.Invoke();
            }
        }

        private static bool Show(int adType, Action onClosed)
        {
            bool shown = Appodeal.show(adType);
            if (shown)
            {
                onClosed?.Invoke();
            }
            return shown;
        }
    }
}
