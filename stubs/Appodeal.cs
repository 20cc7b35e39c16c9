// Plain stand-in for the Appodeal ad SDK: the ads are printed instead of shown, and the price its network
// quotes is what the host or a test puts into PredictedEcpm.
using System.Collections.Generic;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 3;
        public const int BANNER = 4;
        public const int BANNER_BOTTOM = 8;
        public const int BANNER_TOP = 16;
        public const int REWARDED_VIDEO = 32;

        public static double PredictedEcpm;

        private static readonly HashSet<int> available = new HashSet<int>();

        public static void initialize(string appKey, int adTypes, bool hasConsent)
        {
            available.Clear();
            foreach (int adType in new[] { INTERSTITIAL, BANNER, REWARDED_VIDEO })
            {
                if (!string.IsNullOrEmpty(appKey) && (adTypes & adType) == adType)
                {
                    available.Add(adType);
                }
            }
        }

        public static bool isLoaded(int adType)
        {
            return available.Contains(adType);
        }

        public static double getPredictedEcpm(int adType)
        {
            return PredictedEcpm;
        }

        // A banner stays available; an interstitial or rewarded video is used up by its show.
        public static bool show(int adType)
        {
            bool shown = adType == BANNER_BOTTOM || adType == BANNER_TOP ? isLoaded(BANNER) : available.Remove(adType);
            if (shown)
            {
                Debug.Log("Appodeal: shows " + (adType == INTERSTITIAL ? "interstitial" : adType == REWARDED_VIDEO ? "rewarded video" : adType == BANNER_TOP ? "top banner" : "bottom banner"));
            }
            return shown;
        }
    }
}
