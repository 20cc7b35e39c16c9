/*
 * Logs Facebook app events. Instance searches the scene on each access and gives null when no
 * FBManager is there.
 */
using Facebook.Unity;
using UnityEngine;

public class FBManager : MonoBehaviour
{
    public static FBManager Instance => FindObjectOfType<FBManager>();

    public void LogAppEvent(string eventName, float value)
    {
        FB.LogAppEvent(eventName, value);
    }

    public void LogAchievementUnlocked()
    {
        FB.LogAppEvent(AppEventName.UnlockedAchievement);
    }
}
