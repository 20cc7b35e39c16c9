// Plain stand-in for the Facebook SDK: the app events are printed instead of sent.
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void LogAppEvent(string logEvent, float? valueToSum = null)
        {
            Debug.Log("Facebook: app event " + logEvent + (valueToSum == null ? "" : " " + valueToSum));
        }
    }

    public static class AppEventName
    {
        public const string UnlockedAchievement = "fb_mobile_achievement_unlocked";
    }
}
