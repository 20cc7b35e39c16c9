/*
 * Exercises the Firebase and Tenjin managers against stub services. Remote config starts from
 * built-in defaults, and Awake fetches server values that are then cached in PlayerPrefs.
 * Analytics calls are written to the log the Scene captures. Tenjin opens a session on start and
 * again on each resume.
 */
using System.Collections.Generic;
using System.Threading;
using Firebase.RemoteConfig;
using UnityEngine;
using Xunit;

public class FirebaseTests
{
    [Fact]
    public void RemoteConfigIsFetchedCachedAndRead()
    {
        using var scene = new Scene();
        FirebaseManager firebase = Scene.Add<FirebaseManager>();
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9 }, firebase.GetHexaDifficulty());
        Assert.Equal(20, firebase.GetTriangleDifficulty().Length);
        Assert.Equal((0, 1), (firebase.GetShowAdTime(), firebase.GetCountryTier()));

        FirebaseRemoteConfig.ServerValues = new Dictionary<string, object> { ["SquareDifficulty"] = "1,2,3", ["ShowAdTime"] = 30, ["CountryTier"] = 2.9 };
        firebase.gameObject.SendMessage("Awake");
        // The fetch finishes off the test thread, so the test polls for up to five seconds until
        // CountryTier reaches PlayerPrefs before it reads anything back.
        Assert.True(SpinWait.SpinUntil(() => PlayerPrefs.HasKey("CountryTier"), 5000));

        Assert.Equal(new[] { 1, 2, 3 }, firebase.GetSquareDifficulty());
        // The server's 2.9 for CountryTier is read back as 2, so the fractional part is dropped.
        Assert.Equal((30, 2), (firebase.GetShowAdTime(), firebase.GetCountryTier()));
        // HexaDifficulty was not sent by the server, yet its default list is cached as a
        // comma-separated string.
        Assert.Equal("0,0,1,1,2,2,3,3,4,4,5,5,6,6,7,7,8,8,9", PlayerPrefs.GetString("HexaDifficulty", null));
    }

    [Fact]
    public void AnalyticsEventsAndEcpmAreSent()
    {
        using var scene = new Scene();
        FirebaseManager firebase = Scene.Add<FirebaseManager>();

        firebase.LogEvent("Level Complete");
        firebase.LogFullAdEcpm(1.5);
        firebase.LogBannerEcpm(0.25);

        // The space in the event name comes back as an underscore.
        Assert.Contains("Firebase: event Level_Complete", scene.Log);
        Assert.Contains("Firebase: event Full_Ad_ECPM ecpmValue=1.5", scene.Log);
        Assert.Contains("Firebase: event Banner_Ad_ECPM ecpmValue=0.25", scene.Log);
    }

    [Fact]
    public void TenjinConnectsOnStartAndOnEachReturn()
    {
        using var scene = new Scene();
        TenjinManager tenjin = Scene.Add<TenjinManager>();

        tenjin.gameObject.SendMessage("Start");
        tenjin.gameObject.SendMessage("OnApplicationPause", true);
        Assert.Equal(1, scene.Count("Tenjin: session started"));
        tenjin.gameObject.SendMessage("OnApplicationPause", false);
        Assert.Equal(2, scene.Count("Tenjin: session started"));
    }
}
