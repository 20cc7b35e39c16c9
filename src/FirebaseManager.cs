/*
 * Reads game tuning values from Firebase Remote Config, caches them in PlayerPrefs, and also
 * forwards analytics events. Awake enables analytics and checks Firebase dependencies. If they are
 * available, it seeds Remote Config defaults from whatever PlayerPrefs already holds and starts a
 * fetch that, once done, activates the values and copies them into PlayerPrefs through
 * SaveRemoteValues. The Get methods read only PlayerPrefs, so they return the last saved values,
 * or the inspector defaults before any save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Firebase;
using Firebase.Analytics;
using Firebase.RemoteConfig;

public class FirebaseManager : MonoBehaviour
{
    /// <summary>
    /// Each access searches the scene anew and yields null if no FirebaseManager exists.
    /// </summary>
    public static FirebaseManager Instance => FindObjectOfType<FirebaseManager>();

    [Header("Square Difficulty")]
    public string SquareDifficultyKey = "SquareDifficulty";
    public string SquareDifficultyDefault = "";

    [Header("Hexa Difficulty")]
    public string HexaDifficultyKey = "HexaDifficulty";
    public string HexaDifficultyDefault = "0,0,1,1,2,2,3,3,4,4,5,5,6,6,7,7,8,8,9";

    [Header("Triangle Difficulty")]
    public string TriangleDifficultyKey = "TriangleDifficulty";
    public string TriangleDifficultyDefault = "0,0,0,0,1,1,2,2,3,3,4,4,5,5,5,5,5,5,6,6";

    [Header("Show Ad Time")]
    public string ShowAdTimeKey = "ShowAdTime";
    public int ShowAdTimeKeyyDefault = 0;

    [Header("Country Tier")]
    public string CountryTierKey = "CountryTier";
    public int CountryTierDefault = 1;

    /// <summary>
    /// Filled once in Awake. Dictionary.Add throws if two key fields hold the same string.
    /// </summary>
    private Dictionary<string, object> defaults = new Dictionary<string, object>();

    private void Awake()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            var dependencyStatus = task.Result;

            if (dependencyStatus == DependencyStatus.Available)
            {
                FirebaseApp app = FirebaseApp.DefaultInstance;
                // TimeSpan.Zero asks for a fetch that ignores any cached values.
                FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero).ContinueWith(atask =>
                {
                    FirebaseRemoteConfig.ActivateFetched();
                    SaveRemoteValues();
                });

                // Seeding defaults from PlayerPrefs lets the last saved remote values stand in
                // when the server has no value for a key.
                defaults.Add(SquareDifficultyKey, PlayerPrefs.GetString(SquareDifficultyKey, SquareDifficultyDefault));
                defaults.Add(HexaDifficultyKey, PlayerPrefs.GetString(HexaDifficultyKey, HexaDifficultyDefault));
                defaults.Add(TriangleDifficultyKey, PlayerPrefs.GetString(TriangleDifficultyKey, TriangleDifficultyDefault));

                defaults.Add(ShowAdTimeKey, PlayerPrefs.GetInt(ShowAdTimeKey, ShowAdTimeKeyyDefault));
                defaults.Add(CountryTierKey, PlayerPrefs.GetInt(CountryTierKey, CountryTierDefault));

                FirebaseRemoteConfig.SetDefaults(defaults);
            }
            else
            {
                Debug.LogError(String.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });
    }

    private void Update()
    {

    }

    public void LogEvent(string eventName)
    {
        // Spaces become underscores, so "Level Complete" is logged as "Level_Complete".
        FirebaseAnalytics.LogEvent(eventName.Replace(' ', '_'));
    }

    public void LogFullAdEcpm(double ecpmValue)
    {
        FirebaseAnalytics.LogEvent("Full_Ad_ECPM", "ecpmValue", ecpmValue);
        Debug.Log(ecpmValue);
    }

    public void LogBannerEcpm(double ecpmValue)
    {
        FirebaseAnalytics.LogEvent("Banner_Ad_ECPM", "ecpmValue", ecpmValue);
        Debug.Log(ecpmValue);
    }

    /// <summary>
    /// Remote ints are read as doubles and truncated by the cast, so 2.9 is stored as 2.
    /// </summary>
    public void SaveRemoteValues()
    {
        Debug.Log("Save Remote Values");

        PlayerPrefs.SetString(SquareDifficultyKey, FirebaseRemoteConfig.GetValue(SquareDifficultyKey).StringValue);
        PlayerPrefs.SetString(HexaDifficultyKey, FirebaseRemoteConfig.GetValue(HexaDifficultyKey).StringValue);
        PlayerPrefs.SetString(TriangleDifficultyKey, FirebaseRemoteConfig.GetValue(TriangleDifficultyKey).StringValue);
        PlayerPrefs.SetInt(ShowAdTimeKey, (int)FirebaseRemoteConfig.GetValue(ShowAdTimeKey).DoubleValue);
        PlayerPrefs.SetInt(CountryTierKey, (int)FirebaseRemoteConfig.GetValue(CountryTierKey).DoubleValue);

        Debug.Log("Show Ad Time: " + (int)FirebaseRemoteConfig.GetValue(ShowAdTimeKey).DoubleValue);
        Debug.Log("Country Tier" + (int)FirebaseRemoteConfig.GetValue(CountryTierKey).DoubleValue);
    }

    /// <summary>
    /// Each comma-separated piece must parse as an int or Int32.Parse throws, so "0,0,1" gives
    /// {0,0,1}. The hexa and triangle getters below work the same way.
    /// </summary>
    public int[] GetSquareDifficulty()
    {
        string str = PlayerPrefs.GetString(SquareDifficultyKey, SquareDifficultyDefault);
        string[] strsArray = str.Split(',');

        int[] intsArray = Array.ConvertAll(strsArray, Int32.Parse);

        return intsArray;
    }

    public int[] GetHexaDifficulty()
    {
        string str = PlayerPrefs.GetString(HexaDifficultyKey, HexaDifficultyDefault);
        string[] strsArray = str.Split(',');

        int[] intsArray = Array.ConvertAll(strsArray, Int32.Parse);

        return intsArray;
    }

    public int[] GetTriangleDifficulty()
    {
        string str = PlayerPrefs.GetString(TriangleDifficultyKey, TriangleDifficultyDefault);
        string[] strsArray = str.Split(',');

        int[] intsArray = Array.ConvertAll(strsArray, Int32.Parse);

        return intsArray;
    }

    /// <summary>
    /// Reads the cached value rather than Remote Config, so it changes only after SaveRemoteValues
    /// runs.
    /// </summary>
    public int GetShowAdTime()
    {
        return PlayerPrefs.GetInt(ShowAdTimeKey, ShowAdTimeKeyyDefault);
    }

    public int GetCountryTier()
    {
        return PlayerPrefs.GetInt(CountryTierKey, CountryTierDefault);
    }
}
